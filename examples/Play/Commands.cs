/*
 * Turns each typed line into a word list and runs it against Engine and Input. wait advances whole
 * frames, press and click hold an input for exactly one Engine.Frame, send calls a method by name
 * on an active object, and show prints the current state. Errors are printed as lines that start
 * with "error", so a bad line never stops the input loop.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The typed commands: wait, press, hold, release, axis, mouse, click, send and show.</summary>
public static class Commands
{
    /// <summary>Runs one command line; # starts a comment.</summary>
    public static void Run(string line)
    {
        // Text after the first # is dropped, and runs of spaces give no empty words, so a blank or
        // comment-only line has no words and FirstOrDefault returns null.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                // Seconds become frames in Engine.Run: "wait 0.5" runs Math.Round(0.5 * 60) = 30
                // frames.
                case "wait": Engine.Run(Number(words[1])); break;
                case "press": Press(words[1]); break;
                case "hold": Input.Hold(words[1]); break;
                case "release": Input.Release(words[1]); break;
                case "axis": Input.SetAxis(words[1], Number(words[2])); break;
                case "mouse": Input.MoveMouse(Number(words[1]), Number(words[2])); break;
                case "click": Press("Mouse0"); break;
                case "send": Send(words[1], words[2]); break;
                case "show": Show(); break;
                // Matching is case-sensitive, so "Wait" lands here.
                default: Console.WriteLine("error unknown command: " + line.Trim()); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // A missing argument (an index past the end of words) or a number that float.Parse
            // rejects lands here; any other exception still propagates.
            Console.WriteLine("error incomplete command: " + line.Trim());
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Holds a button or key for one frame.</summary>
    static void Press(string name)
    {
        Input.Hold(name);
        // Scripts see the input held for this one frame, and it is released before the next
        // command runs.
        Engine.Frame();
        Input.Release(name);
    }

    static void Send(string objectName, string methodName)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Console.WriteLine("error no active object named " + objectName);
            return;
        }
        // The method is called on the scripts of that object only, by its exact name.
        target.SendMessage(methodName);
    }

    /// <summary>Prints the screen: the time, scene and cursor, then each active object.</summary>
    static void Show()
    {
        // With no texture set, the cursor is reported as "default".
        string texture = Cursor.texture?.name ?? "default";
        Console.WriteLine(FormattableString.Invariant(
            $"time {Time.time:0.00} scene {Engine.Scene} cursor {Input.mousePosition.x:0},{Input.mousePosition.y:0} {(Cursor.visible ? "visible" : "hidden")} {texture}"));
        // Inactive objects are skipped, and each line shows the position plus any label text,
        // sprite name and alpha.
        foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy))
        {
            string text = go.GetComponent<Text>() is Text label ? $" text \"{label.text}\"" : "";
            string sprite = go.GetComponent<SpriteRenderer>() is SpriteRenderer art
                ? FormattableString.Invariant($" sprite {art.sprite?.name} alpha {art.material.color.a:0.00}") : "";
            Console.WriteLine($"  {go.name} {go.transform.position}{text}{sprite}");
        }
    }
}
