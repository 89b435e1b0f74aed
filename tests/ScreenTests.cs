/*
 * Screen tests: menu navigation to every category and information screen, the calendar grid over
 * many months, and the exit command run in a child process. Controls are found by their drawn
 * position, so these tests depend on the layout's coordinates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : JournalTest
{
    static readonly string[] Months = { "Януари", "Февруари", "Март", "Април", "Май", "Юни", "Юли", "Август", "Септември", "Октомври", "Ноември", "Декември" };

    [Fact]
    public void MenuOpensEachCategoryAndInformationScreenAndGoesBack()
    {
        foreach (var category in new[] { "Божии", "Църковни", "Глобални", "Национални", "Регионални", "Семейни", "Лични" })
        {
            Click(category);
            // The box at 301,104 holds the screen's title: the category name, or "Календар" on the
            // menu.
            Assert.Equal(category, Box(301, 104).text);
            Click("Към главното меню");
            Assert.Equal("Календар", Box(301, 104).text);
        }
        var screens = new[]
        {
            ("Относно програмата", "Copyright"),
            ("Няколко думи преди да започнем \n работа с \"Молитвен дневник\"", "Добре дошли"),
            ("Контакти", "Телефон")
        };
        foreach (var (button, text) in screens)
        {
            Click(button);
            // Information screens are recognised by a box at 0,0 whose text contains a known word.
            Assert.Contains(text, Box(0, 0).text);
            Click("Към главното меню");
            Assert.Equal("Календар", Box(301, 104).text);
        }
    }

    [Fact]
    public void CalendarStartsOnTodayAndTheArrowsGoMonthByMonthAcrossYears()
    {
        var today = DateTime.Today;
        // Today's cell is expected to be drawn with DefaultSkin.
        Assert.Equal("DefaultSkin", Days.Single(c => c.text == today.Day.ToString()).skin);
        var first = new DateTime(today.Year, today.Month, 1);
        AssertMonth(first);
        // Four years forward meet a leap February whatever today is.
        for (var i = 1; i <= 48; i++)
        {
            Click("Next");
            AssertMonth(first.AddMonths(i));
        }
        // Going back from 47 to -13 passes the starting month and ends more than a year before it,
        // so year boundaries are crossed in both directions.
        for (var i = 47; i >= -13; i--)
        {
            Click("Prev");
            AssertMonth(first.AddMonths(i));
        }
    }

    /// <summary>The calendar's cells that hold a day, in the order drawn.</summary>
    static List<DrawnControl> Days => GUI.drawn.Where(c => c.kind == "box" && c.rect.width == 41 && c.rect.y >= 267 && c.text != string.Empty).ToList();

    /// <summary>
    /// Cells are 41 wide and columns start at x=306. For a month whose first day is a Sunday,
    /// (0+6)%7 gives 6, which is the last column at x=552.
    /// </summary>
    static void AssertMonth(DateTime month)
    {
        // The header holds the month's name, a tab, the year and "год.".
        Assert.Equal($"{Months[month.Month - 1]}\t{month.Year} год.", Box(357, 160).text);
        var days = Days;
        Assert.Equal(Enumerable.Range(1, DateTime.DaysInMonth(month.Year, month.Month)).Select(d => d.ToString()), days.Select(c => c.text));
        // Monday first: the column of day 1 is its weekday.
        Assert.Equal(((int) month.DayOfWeek + 6) % 7, (int) (days[0].rect.x - 306) / 41);
    }

    [Theory]
    [InlineData("")]
    [InlineData("click 150 545\n")]
    [InlineData("click 449 545\n")]
    [InlineData("click 150 599\n")]
    public void ExitEndsTheProgramOnTheMenuAndTheInformationScreens(string opening)
    {
        // The program runs as a child process because Application.Quit calls Environment.Exit,
        // which would also end the test host. When the variable is not set, "dotnet" is used.
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", typeof(Program).Assembly.Location)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = folder
        };
        using var program = Process.Start(start);
        // The click at 449,599 is the exit. The click at 150,181 after it must never run, or
        // another screen would be printed.
        program.StandardInput.Write(opening + "click 449 599\nclick 150 181\n");
        // Closing input ends Main's read loop even if the exit was not reached; in that case the
        // screen count, not the exit code, shows the failure.
        program.StandardInput.Close();
        var output = program.StandardOutput.ReadToEnd();
        program.WaitForExit();
        Assert.Equal(0, program.ExitCode);
        // The first screen, the one that the opening command drew, and none after "Изход".
        Assert.Equal(opening == string.Empty ? 1 : 2, output.Split("\n\n", StringSplitOptions.RemoveEmptyEntries).Length);
    }
}
