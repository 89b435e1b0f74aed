/*
 * Tests for the record lists: each test clicks through the menu, types into text areas and checks
 * what is written to the DB files and what the next screen shows. A record is kept in the file as
 * three fields, each followed by '&'.
 */
using System.IO;
using System.Linq;
using Xunit;

public class ListTests : JournalTest
{
    [Fact]
    public void NewPrayerIsSavedToItsFileAndReadBackOnce()
    {
        const string date = "13.12.2026, неделя, преди светата литургия";
        Click("Божии");
        Click("Нова молитва");
        Type(Fields[0], "Здраве за семейството");
        Type(Fields[1], date);
        Click("Съхрани промените");
        // The date is expected to be cut to its first 35 characters, and the empty third field
        // still ends with its own '&'.
        Assert.Equal("Здраве за семейството&" + date.Substring(0, 35) + "&&", File.ReadAllText("DB/MyFile11.txt"));
        Assert.Equal(3, Fields.Count);
        Click("Към главното меню");
        Click("Божии");
        Assert.Equal(new[] { "Здраве за семейството", date.Substring(0, 35), string.Empty }, Fields.Select(f => f.text));
        // Only MyFile11.txt holds a record, so the other kind's list is expected to be empty. The
        // chosen kind's button is expected in InputSkin and the other one in DefaultSkin.
        Click("Краткосрочни");
        Assert.Empty(Fields);
        Assert.Equal("InputSkin", Button("Краткосрочни").skin);
        Assert.Equal("DefaultSkin", Button("Дългосрочни").skin);
    }

    [Fact]
    public void LongListScrollsToItsLastRows()
    {
        // Ten records are more rows than the scroll view shows, so row ten is not drawn at first.
        File.WriteAllText("DB/MyFile11.txt", string.Concat(Enumerable.Range(1, 10).Select(i => $"молитва {i}&{i}.12.2026&&")));
        Click("Божии");
        Assert.DoesNotContain(Fields, f => f.text == "молитва 10");
        // A delta of 1000 overshoots the content; BeginScrollView clamps it to viewRect.height
        // minus position.height, which brings the last rows into view.
        Run("scroll", Fields[0], " 1000");
        Type(Fields.Single(f => f.text == "молитва 10"), "молитва десет");
        Click("Съхрани промените");
        Assert.EndsWith("&молитва десет&10.12.2026&&", File.ReadAllText("DB/MyFile11.txt"));
    }
}
