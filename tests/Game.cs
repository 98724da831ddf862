using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of examples/Play and feeds it the same typed commands a player would.</summary>
static class Game
{
    /// <summary>Plays Level1's briefing through to the hand-over at 15.</summary>
    public const string Briefing = @"wait 2.5
        press Submit1
        wait 3
        press Submit1
        wait 0.5
        press Submit1
        wait 2
        press Submit1
        wait 2
        press Submit1
        wait 2
        press Submit1
        wait 2
        press Submit1
        wait 2
        press Submit1
        wait 2
        press Submit1";

    static StringWriter output;

    static Game() => Scenes.Register();

    public static void Start(string scene, string commands = "")
    {
        output = new StringWriter();
        Console.SetOut(output);
        Engine.Start(scene);
        Play(commands);
    }

    public static void Play(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            Commands.Run(line);
        }
    }

    public static string Printed => output.ToString();

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static int Count(string name) => Engine.Objects.Count(go => go.name == name && go.activeInHierarchy);

    public static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;

    public static Transform Player => Find("Player").transform;
}
