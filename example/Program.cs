// The host's part, which Unity plays for this script: it creates CreateFirstBorder, fills its scene
// fields with blank assets, calls Start(), and then runs OnGUI frames for the commands read from
// standard input (click X Y, type X Y TEXT, scroll X Y DY), printing each screen that results.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var journal = Create();
        Print();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(journal, line);
            Print();
        }
    }

    /// <summary>The scene: the script with blank skins and textures, started and drawn once.</summary>
    public static CreateFirstBorder Create()
    {
        var journal = new CreateFirstBorder
        {
            CalendarSkin = new GUISkin { name = "CalendarSkin" },
            DefaultSkin = new GUISkin { name = "DefaultSkin" },
            InputSkin = new GUISkin { name = "InputSkin" },
            Prev = new Texture { name = "Prev" },
            Next = new Texture { name = "Next" }
        };
        journal.Start();
        Frame(journal, InputKind.None, Vector2.zero, null, 0f);
        return journal;
    }

    /// <summary>One command goes into one OnGUI call; one more call without input draws the screen that results.</summary>
    public static void Run(CreateFirstBorder journal, string command)
    {
        var words = command.Split(' ', 4);
        var kind = words[0] switch { "click" => InputKind.Click, "type" => InputKind.Type, "scroll" => InputKind.Scroll, _ => InputKind.None };
        if (kind == InputKind.None || words.Length < 3 || (kind == InputKind.Scroll && words.Length < 4))
        {
            Console.Error.WriteLine("commands: click X Y, type X Y TEXT, scroll X Y DY");
            return;
        }
        var point = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
        var text = words.Length > 3 ? words[3] : string.Empty;
        Frame(journal, kind, point, text, kind == InputKind.Scroll ? float.Parse(text, CultureInfo.InvariantCulture) : 0f);
        Frame(journal, InputKind.None, Vector2.zero, null, 0f);
    }

    static void Frame(CreateFirstBorder journal, InputKind kind, Vector2 point, string text, float delta)
    {
        GUI.BeginFrame(kind, point, text, delta);
        journal.OnGUI();
    }

    static void Print()
    {
        foreach (var control in GUI.drawn)
            Console.WriteLine(control);
        Console.WriteLine();
    }
}
