/*
 * Search tests: the query field sits at y=574, and every other text area is a result field, three
 * to a record. The tests check which records match and that edits made in the results reach the
 * file.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SearchTests : JournalTest
{
    static DrawnControl Query => Fields.Single(f => f.rect.y == 574);

    static string[] Rows => Fields.Where(f => f.rect.y != 574).Select(f => f.text).ToArray();

    [Fact]
    public void SearchShowsTheRecordsThatHoldTheQueryAndSavesTheirEdits()
    {
        // The file holds three records; "мир" appears in the first record's title and in the third
        // record's note.
        File.WriteAllText("DB/MyFile11.txt", "мир в семейството&1.12.2026&мир дойде&здраве&2.12.2026&&работа&3.12.2026&мир и работа&");
        Click("Божии");
        Click("Търсене");
        Type(Query, "здраве");
        Assert.Equal(new[] { "здраве", "2.12.2026", string.Empty }, Rows);
        Type(Query, "мир");
        // A match in any field keeps the whole record, so records one and three are shown.
        Assert.Equal(new[] { "мир в семейството", "1.12.2026", "мир дойде", "работа", "3.12.2026", "мир и работа" }, Rows);
        Type(Fields.Single(f => f.text == "работа"), "нова работа");
        Click("Съхрани промените");
        // The edited title is written back at its own place in the full file, and record two stays
        // as it was.
        Assert.Equal("мир в семейството&1.12.2026&мир дойде&здраве&2.12.2026&&нова работа&3.12.2026&мир и работа&", File.ReadAllText("DB/MyFile11.txt"));
        // "X" leaves the search. Nine fields are the three records; index 6 is the third record's
        // title.
        Click("X");
        Assert.Equal(9, Fields.Count);
        Assert.Equal("нова работа", Fields[6].text);
    }

    [Fact]
    public void SearchInAnotherCategoryStartsFromThePlaceholderAndFollowsTheKind()
    {
        File.WriteAllText("DB/MyFile22.txt", "за пастора&5.12.2026&&");
        Click("Църковни");
        Click("Търсене");
        // The query field starts with the placeholder text.
        Assert.Equal("Търсене", Query.text);
        // After switching to the second kind, the search is expected to read MyFile22.txt.
        Click("Краткосрочни");
        Type(Query, "пастор");
        Assert.Equal(new[] { "за пастора", "5.12.2026", string.Empty }, Rows);
    }
}
