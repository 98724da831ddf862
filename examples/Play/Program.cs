// Does the engine's part for the game's scripts: registers the six scenes, loads Title, then runs
// the commands typed on standard input, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Register();
Engine.Start("Title");
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
