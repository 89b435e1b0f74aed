using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The GUI stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program as its host does, in a temporary folder with its own DB/ of empty lists, and
/// reads the screen that the last command left.
/// </summary>
public abstract class JournalTest : IDisposable
{
    readonly string previous = Environment.CurrentDirectory;
    protected readonly string folder = Directory.CreateTempSubdirectory("journal").FullName;
    protected readonly CreateFirstBorder journal;

    protected JournalTest()
    {
        Directory.CreateDirectory(Path.Combine(folder, "DB"));
        for (var window = 1; window <= 7; window++)
            for (var kind = 1; kind <= 3; kind++)
                File.WriteAllText(Path.Combine(folder, "DB", $"MyFile{window}{kind}.txt"), string.Empty);
        Environment.CurrentDirectory = folder;
        journal = Program.Create();
    }

    protected static DrawnControl Button(string text) => GUI.drawn.Single(c => c.kind == "button" && c.text == text);

    protected static DrawnControl Box(float x, float y) => GUI.drawn.Single(c => c.kind == "box" && c.rect.x == x && c.rect.y == y);

    protected static List<DrawnControl> Fields => GUI.drawn.Where(c => c.kind == "textarea").ToList();

    protected void Click(string text) => Run("click", Button(text), string.Empty);

    protected void Type(DrawnControl field, string text) => Run("type", field, " " + text);

    protected void Run(string command, DrawnControl control, string rest) =>
        Program.Run(journal, FormattableString.Invariant($"{command} {control.rect.x + 1} {control.rect.y + 1}{rest}"));

    public void Dispose()
    {
        Environment.CurrentDirectory = previous;
        Directory.Delete(folder, true);
    }
}
