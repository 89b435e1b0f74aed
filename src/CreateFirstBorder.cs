using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class CreateFirstBorder : MonoBehaviour
{
    /// <summary>
    /// Day of the month at construction or at the last DefaultCalendar call; it only seeds
    /// FirstDayOffset.
    /// </summary>
    public int CurrentDay;
    /// <summary>
    /// Month shown by the calendar, kept in 1..12: Calendar wraps 0 to 12 and 13 to 1 while
    /// changing CurrentYear, and indexes the month names with CurrentMonth - 1.
    /// </summary>
    public int CurrentMonth;
    public int CurrentYear;
    /// <summary>
    /// Records of the open list as one flat sequence of fields, three a record: request text, date
    /// submitted, date answered. Record r lives at indexes 3r, 3r+1 and 3r+2.
    /// </summary>
    public UnityScript.Lang.Array EditString;
    /// <summary>
    /// Index 0 holds the search query typed in the search box. From index 1 on, SearchFile loads
    /// the same flat three-field records as EditString, so record r sits at 3r+1..3r+3.
    /// </summary>
    public UnityScript.Lang.Array EditString2;
    public UnityScript.Lang.Array SearchFieldData;
    /// <summary>
    /// Indexes into EditString2, one per record that matches the query, filled by SearchWord and
    /// drawn by CreateSearchBox.
    /// </summary>
    public UnityScript.Lang.Array SearchNumbersED2;
    public GUISkin CalendarSkin;
    public string fileName;
    /// <summary>
    /// While true, the next Calendar call recomputes FirstDayOffset from today's date and then
    /// clears the flag; DefaultCalendar sets it again.
    /// </summary>
    public bool ActiveWeek = true;
    public bool alwaysShowHorizontal;
    public bool alwaysShowVertical;
    /// <summary>
    /// While true, the next ReadFile call reloads EditString from disk and clears the flag. Code
    /// that changes the list file or the selected kind sets it so the table shows that file's
    /// contents.
    /// </summary>
    public bool PlayRead = true;
    public bool SearchBox = true;
    /// <summary>
    /// Set to CurrentYear / 4 by integer division and used only by the February leap test in
    /// DetectDaysOfMonth.
    /// </summary>
    public int Full;

    /// <summary>
    /// After TablesCreate2 this is the number of fields it drew, the next free index in EditString,
    /// which CreateNewLine writes from.
    /// </summary>
    public int LastArrayElement;
    public string LastES2Value;

    /// <summary>
    /// Day count of the month last passed to DetectDaysOfMonth; Calendar draws day numbers up to it
    /// and the month-change offsets use it.
    /// </summary>
    public int MaxDays;

    /// <summary>
    /// Number of empty cells before day 1 in the calendar's first row. It starts as today's day of
    /// the month and only becomes a cell count once Calendar converts it, after which it lies in
    /// 0..7.
    /// </summary>
    public int FirstDayOffset;
    /// <summary>
    /// Indexed by CurrentWindow, so list windows 1 to 7 each get their own heading; index 0 is
    /// never shown by DoMyWindowN.
    /// </summary>
    public string[] PrayerKind = new string[8] { string.Empty, "Божии", "Църковни", "Глобални", "Национални", "Регионални", "Семейни", "Лични" };
    /// <summary>
    /// Row index used for layout. After TablesCreate2 it is the last row drawn; after
    /// CreateSearchBox it is the number of matching records drawn. The scroll views size their
    /// content to RowOfTheNewLine * 52 + 360 pixels.
    /// </summary>
    public int RowOfTheNewLine;

    /// <summary>
    /// Height in pixels of the scroll area that shows the table or the search results.
    /// </summary>
    public int SearchFieldSize = 360;
    /// <summary>
    /// A value of 2 puts the list windows in search mode, showing the search box and results. Any
    /// other value (the buttons set 3) shows the full list with the new-prayer and search buttons.
    /// </summary>
    public int SearchRead = 2;
    public GUISkin DefaultSkin;

    public GUISkin InputSkin;

    public string FileBuffer;
    public Vector2 vSbarValue = Vector2.zero;
    /// <summary>
    /// Selects what OnGUI draws: 0 is the main menu, 1 to 7 are the prayer lists, 8 to 10 are the
    /// text pages, and any other value falls back to the main menu.
    /// </summary>
    public int CurrentWindow;
    /// <summary>
    /// Which of the three term buttons is active (1, 2 or 3). Together with CurrentWindow it picks
    /// the data file, and ChangeSkin uses it to highlight the matching button.
    /// </summary>
    public int SelectedKind = 1;
    public Texture Next;

    public Texture Prev;

    /// <summary>
    /// Dates are read when the component is created, so the calendar opens on the current month,
    /// and the search query baseline matches the placeholder text DoMyWindow puts in
    /// EditString2[0].
    /// </summary>
    public CreateFirstBorder()
    {
        EditString = new UnityScript.Lang.Array();
        EditString2 = new UnityScript.Lang.Array();
        SearchNumbersED2 = new UnityScript.Lang.Array();
        SearchFieldData = new UnityScript.Lang.Array();
        LastES2Value = "Търсене";
        CurrentDay = DateTime.Now.Day;
        FirstDayOffset = CurrentDay;
        CurrentMonth = DateTime.Now.Month;
        CurrentYear = DateTime.Now.Year;
    }

    /// <summary>
    /// This fixed windowed size matches the 600 x 626 rect every window in OnGUI is drawn in.
    /// </summary>
    public virtual void Start()
    {
        Screen.SetResolution(600, 626, false);
    }

    /// <summary>
    /// Each frame draws exactly one full-size window chosen by CurrentWindow. The window id equals
    /// the case number, and windows 1 to 7 share DoMyWindowN, which tells them apart through
    /// CurrentWindow.
    /// </summary>
    public virtual void OnGUI()
    {
        var rect = new Rect(0, 0, 600, 626);
        switch (CurrentWindow)
        {
            case 0:
                rect = GUI.Window(0, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindow)), string.Empty);
                break;
            case 1:
                rect = GUI.Window(1, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 2:
                rect = GUI.Window(2, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 3:
                rect = GUI.Window(3, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 4:
                rect = GUI.Window(4, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 5:
                rect = GUI.Window(5, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 6:
                rect = GUI.Window(6, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 7:
                rect = GUI.Window(7, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindowN)), string.Empty);
                break;
            case 8:
                rect = GUI.Window(8, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindow8)), string.Empty);
                break;
            case 9:
                rect = GUI.Window(9, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindow9)), string.Empty);
                break;
            case 10:
                rect = GUI.Window(10, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindow10)), string.Empty);
                break;
            default:
                rect = GUI.Window(0, rect, CompilerGenerated.WindowFunctionAdapter.Adapt(new CompilerGenerated.WindowCallback(DoMyWindow)), string.Empty);
                break;
        }
    }

    public virtual void DoMyWindow()
    {
        // The box style belongs to the shared skin, so the text pages leave it top-left aligned;
        // resetting it here centres the menu headings again.
        GUI.skin.box.alignment = TextAnchor.MiddleCenter;
        GUI.skin.box.fontSize = 60;
        GUI.Box(new Rect(2f, 2f, 596f, 100f), "Молитвен дневник");
        GUI.skin.box.fontSize = 26;
        GUI.Box(new Rect(2f, 104f, 297f, 50f), "Молитвени нужди");
        GUI.Box(new Rect(301f, 104f, 297f, 50f), "Календар");
        var divineClicked = GUI.Button(new Rect(2f, 156f, 297f, 50f), "Божии");
        var churchClicked = GUI.Button(new Rect(2f, 208f, 297f, 50f), "Църковни");
        var globalClicked = GUI.Button(new Rect(2f, 260f, 297f, 50f), "Глобални");
        var nationalClicked = GUI.Button(new Rect(2f, 312f, 297f, 50f), "Национални");
        var regionalClicked = GUI.Button(new Rect(2f, 364f, 297f, 50f), "Регионални");
        var familyClicked = GUI.Button(new Rect(2f, 416f, 297f, 50f), "Семейни");
        var personalClicked = GUI.Button(new Rect(2f, 468f, 297f, 50f), "Лични");
        // Calendar is drawn between the two skin switches. DefaultSkin is restored afterwards
        // because Calendar leaves its own choice of skin on GUI.skin.
        GUI.skin = CalendarSkin;
        GUI.skin.box.fontSize = 12;
        Calendar();
        GUI.skin = DefaultSkin;
        // A font size of 0 makes the style use its font's default size.
        GUI.skin.box.fontSize = 0;
        var aboutClicked = GUI.Button(new Rect(2f, 520f, 297f, 50f), "Относно програмата");
        var beforeWeStartClicked = GUI.Button(new Rect(301f, 520f, 297f, 50f), "Няколко думи преди да започнем \n работа с \"Молитвен дневник\"");
        var contactsClicked = GUI.Button(new Rect(2f, 574f, 297f, 50f), "Контакти");
        var exitClicked = GUI.Button(new Rect(301f, 574f, 297f, 50f), "Изход");
        // Button results are collected first and acted on only after the whole window is drawn, so
        // a click changes CurrentWindow for the next frame and not halfway through this one.
        if (divineClicked)
        {
            CurrentWindow = 1;
            SearchRead = 3;
            // Each list window opens with the search query reset to the placeholder text, which
            // CreateSearchBox compares with LastES2Value.
            EditString2[0] = "Търсене";
        }
        if (churchClicked)
        {
            SearchRead = 3;
            CurrentWindow = 2;
            EditString2[0] = "Търсене";
        }
        if (globalClicked)
        {
            SearchRead = 3;
            CurrentWindow = 3;
            EditString2[0] = "Търсене";
        }
        if (nationalClicked)
        {
            SearchRead = 3;
            CurrentWindow = 4;
            EditString2[0] = "Търсене";
        }
        if (regionalClicked)
        {
            SearchRead = 3;
            CurrentWindow = 5;
            EditString2[0] = "Търсене";
        }
        if (familyClicked)
        {
            SearchRead = 3;
            CurrentWindow = 6;
            EditString2[0] = "Търсене";
        }
        if (personalClicked)
        {
            SearchRead = 3;
            CurrentWindow = 7;
            EditString2[0] = "Търсене";
        }
        if (aboutClicked)
        {
            CurrentWindow = 8;
        }
        if (beforeWeStartClicked)
        {
            CurrentWindow = 9;
        }
        if (contactsClicked)
        {
            CurrentWindow = 10;
        }
        if (exitClicked)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Draws one prayer list, with the current kind taken from CurrentWindow. The three term
    /// buttons (ChangeSkin highlights the selected one) choose SelectedKind and so the file.
    /// SearchRead decides whether the body is the editable table from TablesCreate2 or the search
    /// box and results from CreateSearchBox.
    /// </summary>
    public virtual void DoMyWindowN()
    {
        GUI.skin.box.fontSize = 60;
        GUI.Box(new Rect(2f, 2f, 596f, 100f), "Молитвен дневник");
        GUI.skin.box.fontSize = 26;
        GUI.Box(new Rect(2f, 104f, 297f, 50f), "Молитвени нужди");
        GUI.Box(new Rect(301f, 104f, 297f, 50f), PrayerKind[CurrentWindow]);
        GUI.skin.box.fontSize = 0;
        GUI.skin.box.alignment = TextAnchor.MiddleCenter;
        ChangeSkin(1);
        var longTermClicked = GUI.Button(new Rect(3f, 156f, 118f, 50f), "Дългосрочни");
        ChangeSkin(2);
        var shortTermClicked = GUI.Button(new Rect(122f, 156f, 118f, 50f), "Краткосрочни");
        ChangeSkin(3);
        var urgentClicked = GUI.Button(new Rect(241f, 156f, 118f, 50f), "Неотложни");
        GUI.skin = DefaultSkin;
        GUI.skin.box.normal.textColor = Color.white;
        GUI.Box(new Rect(360f, 156f, 118f, 50f), "Дата \n на представяне");
        GUI.Box(new Rect(479f, 156f, 118f, 50f), " Дата на\n отговорена\n молитва");
        var menuClicked = GUI.Button(new Rect(2f, 574f, 148f, 50f), "Към главното меню");
        var saveClicked = GUI.Button(new Rect(152f, 574f, 148f, 50f), "Съхрани промените");
        bool closeSearchClicked = false;
        bool newPrayerClicked = false;
        bool searchClicked = false;
        switch (SearchRead)
        {
            case 2:
                CreateSearchBox();
                closeSearchClicked = GUI.Button(new Rect(561f, 574f, 37f, 50f), "X");
                break;
            default:
                GUI.skin = DefaultSkin;
                newPrayerClicked = GUI.Button(new Rect(451f, 574f, 148f, 50f), "Нова молитва");
                // The scroll content height comes from RowOfTheNewLine as left by the previous
                // frame's drawing. For example, 10 rows gives 10 * 52 + 360 = 880 pixels.
                vSbarValue = GUI.BeginScrollView(new Rect(0f, 210f, 590f, SearchFieldSize), vSbarValue, new Rect(0f, 0f, 0f, (RowOfTheNewLine*52) + 360), alwaysShowHorizontal, alwaysShowVertical);
                TablesCreate2();
                GUI.EndScrollView();
                searchClicked = GUI.Button(new Rect(301f, 574f, 148f, 50f), "Търсене");
                break;
        }

        if (menuClicked)
        {
            // Leaving for the menu empties the in-memory list and resets the calendar to today.
            // Setting PlayRead makes the next visit read the file again.
            EditString.Clear();
            CurrentWindow = 0;
            DefaultCalendar();
            PlayRead = true;
        }
        if (saveClicked)
        {
            // In search mode the edited copy lives in EditString2, so it is saved from there;
            // otherwise EditString is saved.
            if (SearchRead == 2) WriteFileFromSearch(); else WriteFile();
            PlayRead = true;
        }
        if (longTermClicked)
        {
            SelectedKind = 1;
            // Switching kind clears EditString2 and puts the placeholder query back at index 0. In
            // search mode SearchFile then loads the new kind's file behind that query.
            EditString2.Clear();
            EditString2[0] = "Търсене";
            if (SearchRead == 2) SearchFile();
            EditString.Clear();
            PlayRead = true;
        }
        if (shortTermClicked)
        {
            SelectedKind = 2;
            EditString2.Clear();
            EditString2[0] = "Търсене";
            if (SearchRead == 2) SearchFile();
            EditString.Clear();
            PlayRead = true;
        }
        if (urgentClicked)
        {
            SelectedKind = 3;
            EditString2.Clear();
            EditString2[0] = "Търсене";
            if (SearchRead == 2) SearchFile();
            EditString.Clear();
            PlayRead = true;
        }
        // CreateNewLine runs only on the click frame. The three empty fields it appends stay in
        // EditString, and since PlayRead remains false, later frames of TablesCreate2 draw them
        // instead of rereading the file.
        if (newPrayerClicked) CreateNewLine();
        if (searchClicked) SearchRead = 2;
        if (closeSearchClicked)
        {
            SearchRead = 3;
            EditString2[0] = "Търсене";
            PlayRead = true;
        }
    }

    /// <summary>
    /// Shows a fixed text page across the whole window, with menu and exit buttons drawn over its
    /// lower edge.
    /// </summary>
    public virtual void DoMyWindow8()
    {
        var text =
            "\n\n\t\t\t\t\t\t\t\t\t\t\t\t\t Молитвен дневник \n\n" +"\t\t\t\t\t\t\t\t\t\t\t\t\t www.prayer-journal.example \n\n" 
            + " „Молитвен дневник“ е безплатно приложение, създадено с надеждата да бъде:\n\n"
            + " 1. В полза и услуга на всеки, който желае да го провежда редовно в действие.\n"
            + " 2. Незаменим инструмент в ръцете на тези, които искат да организират и \n"
            + " конкретизират своя молитвен живот.\n"
            + " 3. Мощно оръжие, в ръцете на Божиите избрани!\n\n"
            + " \t\tАвторът на тази програма Иван Петров Стоянов си е поставил за \n"
            + " цел да помогне на всеки познаващ и разбиращ Бога християнин да уточни \n"
            + " своите молитви така, че вместо да са мъгляви, неопределени и много често \n"
            + " бързо забравени, да бъдат денонощно издигани с търпение пред Бога, до \n"
            + " получаване на желания отговор.\n"
            + " По този начин, при преглед на все по-увеличаващия се брой отговорени от \n"
            + " Създателя молитви, в дневника, ще расте и ще укрепва с времето и вярата!\n\n\n\n"
            + " \t\t\t\t\t\tCopyright © Example Press 2003 ";
        // These style changes stay on the shared skin after this window; DoMyWindow and
        // DoMyWindowN set the alignment back.
        GUI.skin.box.fontSize = 16;
        GUI.skin.box.alignment = TextAnchor.UpperLeft;
        GUI.Box(new Rect(0f, 0f, 600f, 626f), text);
        var menuClicked = GUI.Button(new Rect(2f, 574f, 297f, 50f), "Към главното меню");
        var exitClicked = GUI.Button(new Rect(301f, 574f, 297f, 50f), "Изход");
        if (menuClicked)
        {
            CurrentWindow = 0;
        }
        if (exitClicked)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Shows a fixed introductory text page with the same layout and buttons as the other text
    /// pages.
    /// </summary>
    public virtual void DoMyWindow9()
    {
        var text =
            "\n\n\n\t\t\tНяколко думи, преди да започнем работа с \"Молитвен дневник\"\n\n\n" +
            "\t\t Добре дошли в света на молитвата и на реалната връзка с Бога! \n\n"
            + "\t Основно изискване и това, което никога не трябва да забравяме преди да \n започнем работа с програмата е, че:\n"
            + "\t\t 1. на първо място, молитвите ни трябва да бъдат съобразени с Божиите \n Желания! \n"
            + "\t\t 2. на второ място, те трябва да са определени с точност и до най-малката \n подробност.\n"
            + "\t\t 3. на трето място, трябва да бъдат съобразени и със сроковете на изпъл- \n нение.\n"
            + "\t Попълвайки своите молитви, в дневника, е нужно да знаете, че: \n"
            + "\t\t 1. дългосрочните молитви визират месеци, години и/или десетилетия. \n"
            + "\t\t 2. краткосрочните се поместват в рамките на около месец. \n"
            + "\t\t 3. неотложни молитви пък са тези, които не търпят никакво отлагане. \n"
            + "\t Всичко това, трябва да бъде съгласувано с Бога и единствено под Неговото \n водителство. \n"
            + "\t Не трябва никога да забравяме, че въпреки всичко, Той Си запазва правото \n на отговор по "
            + " Негова Воля и Преценка, и едва ли можем да Го обвържем с \n каквито и да са точно определени срокове на изпълнение! \n\n "
            + "\t\t Пожелавам Ви приятна работа с програмата и Бог да ви благослови! ";
        GUI.skin.box.fontSize = 16;
        GUI.skin.box.alignment = TextAnchor.UpperLeft;
        GUI.Box(new Rect(0f, 0f, 600f, 626f), text);
        var menuClicked = GUI.Button(new Rect(2f, 574f, 297f, 50f), "Към главното меню");
        var exitClicked = GUI.Button(new Rect(301f, 574f, 297f, 50f), "Изход");
        if (menuClicked)
        {
            CurrentWindow = 0;
        }
        if (exitClicked)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Shows a fixed contact page with the same layout and buttons as the other text pages.
    /// </summary>
    public virtual void DoMyWindow10()
    {
        var text =
            " \n\n\n\n\n\t\tКонтакти:\n\n" +

            " \t\t\t\t\t\t\t Телефон:\t\t\t 0000 00 00 00\n\n" +
            " \t\t\t\t\t\t\t email:\t\t\t\t\t contact@prayer-journal.example\n\n" +
            " \t\t\t\t\t\t\t Skype:\t\t\t\t prayer.journal\n\n" +
            " \t\t\t\t\t\t\t Уеб сайт:\t\t\t www.prayer-journal.example";
        GUI.skin.box.fontSize = 16;
        GUI.skin.box.alignment = TextAnchor.UpperLeft;
        GUI.Box(new Rect(0f, 0f, 600f, 626f), text);
        var menuClicked = GUI.Button(new Rect(2f, 574f, 297f, 50f), "Към главното меню");
        var exitClicked = GUI.Button(new Rect(301f, 574f, 297f, 50f), "Изход");
        if (menuClicked)
        {
            CurrentWindow = 0;
        }
        if (exitClicked)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// The file name comes from the window and the kind, e.g. window 3 with kind 2 gives
    /// "DB/MyFile32.txt". Fields are appended only when that file already exists. Each field is
    /// followed by '&amp;', and a field ToBool rejects becomes a bare '&amp;', so "x", "", "y" is
    /// written as "x&amp;&amp;y&amp;".
    /// </summary>
    public virtual void WriteFile()
    {
        fileName = "DB/MyFile" + CurrentWindow + SelectedKind + ".txt";
        if (System.IO.File.Exists(fileName))
            foreach (object field in EditString)
                if (!RuntimeServices.ToBool(field))
                    FileBuffer += "&";
                else
                    FileBuffer = FileBuffer + field + "&";
        // Whatever FileBuffer holds replaces the file's contents. The buffer is then emptied so
        // the next save does not append to it.
        System.IO.File.WriteAllText(fileName, FileBuffer);
        FileBuffer = string.Empty;
    }

    /// <summary>
    /// Reads the file that WriteFile writes into EditString, one element a field, in place of what
    /// EditString held. PlayRead is then cleared, so the file is read once until a kind button, a
    /// save or leaving the window sets it again.
    /// </summary>
    public virtual void ReadFile()
    {
        if (PlayRead)
        {
            fileName = "DB/MyFile" + CurrentWindow + SelectedKind + ".txt";
            EditString.Clear();
            // Each field is followed by '&', so what follows the last '&' is no field.
            string[] fields = System.IO.File.ReadAllText(fileName).Split('&');
            for (int i = 0; i < fields.Length - 1; i++)
                EditString.Add(fields[i]);
            PlayRead = false;
        }
    }

    /// <summary>
    /// Lays out EditString as rows of three text areas, 52 pixels apart: a wide request field of up
    /// to 150 characters, then two date fields of up to 35. ReadFile runs first, so the file is
    /// loaded only while PlayRead is set.
    /// </summary>
    public virtual void TablesCreate2()
    {
        ReadFile();
        var index = 0;
        // The row bound only has to be large enough; the loop actually ends through the index
        // check below once every field has been drawn.
        for (var i = 0; i < 20 + LastArrayElement; i++)
        {
            for (var j = 0; j < 3; j++)
            {
                // A final record with fewer than three fields stops partway through its row.
                if (index > EditString.length - 1)
                {
                    break;
                }
                switch (j)
                {
                    case 0:
                        GUI.skin = InputSkin;
                        var request = EditString[index];
                        if (!(request is string))
                        {
                            request = RuntimeServices.Coerce(request, typeof (string));
                        }
                        // GUI.TextArea returns the edited text, so writing it back stores typing
                        // in EditString immediately; it reaches disk only when the list is saved.
                        EditString[index] = GUI.TextArea(new Rect(3f, (52*i) + 2, 358f, 50f), (string) request, 150);
                        GUI.skin = DefaultSkin;
                        break;
                    case 1:
                        var submitted = EditString[index];
                        if (!(submitted is string))
                        {
                            submitted = RuntimeServices.Coerce(submitted, typeof (string));
                        }
                        EditString[index] = GUI.TextArea(new Rect(361f, (52*i) + 2, 118f, 50f), (string) submitted, 35);
                        break;
                    case 2:
                        GUI.skin = DefaultSkin;
                        var answered = EditString[index];
                        if (!(answered is string))
                        {
                            answered = RuntimeServices.Coerce(answered, typeof (string));
                        }
                        EditString[index] = GUI.TextArea(new Rect(479f, (52*i) + 2, 94f, 50f), (string) answered, 35);
                        break;
                }
                index++;
            }
            // With 6 fields, rows 0 and 1 use indexes 0..5 and index reaches 6, so RowOfTheNewLine
            // becomes 1 and LastArrayElement 6. With an empty list both become 0.
            if (index > EditString.length - 1)
            {
                RowOfTheNewLine = i;
                LastArrayElement = index;
                break;
            }
        }
    }

    /// <summary>
    /// Saves the copy loaded and edited in search mode, in the same '&amp;'-terminated format as
    /// WriteFile. It starts at index 1 so the query is not written. SearchFile loaded the whole
    /// file there, so every record is rewritten, matching or not.
    /// </summary>
    public virtual void WriteFileFromSearch()
    {
        fileName = "DB/MyFile" + CurrentWindow + SelectedKind + ".txt";
        if (System.IO.File.Exists(fileName))
            for (int index = 1; index < EditString2.length; index++)
            {
                object field = EditString2[index];
                if (!RuntimeServices.ToBool(field))
                    FileBuffer += "&";
                else
                    FileBuffer = FileBuffer + field + "&";
            }
        System.IO.File.WriteAllText(fileName, FileBuffer);
        FileBuffer = string.Empty;
    }

    /// <summary>
    /// Reads the current list's file into EditString2 from index 1, in place of the fields it held.
    /// The query at index 0 stays.
    /// </summary>
    public virtual void SearchFile()
    {
        fileName = "DB/MyFile" + CurrentWindow + SelectedKind + ".txt";
        // The query is kept aside before clearing and added back first, so it stays at index 0.
        object query = EditString2[0];
        EditString2.Clear();
        EditString2.Add(query);
        string[] fields = System.IO.File.ReadAllText(fileName).Split('&');
        // The empty piece after the final '&' is dropped, as in ReadFile.
        for (int i = 0; i < fields.Length - 1; i++)
            EditString2.Add(fields[i]);
    }

    /// <summary>
    /// Searches the saved list for the query at EditString2[0]. For each record (three fields, from
    /// index 1) that holds it, SearchNumbersED2 gets the index of the record's first field that
    /// holds it, so CreateSearchBox draws the record once.
    /// </summary>
    public virtual void SearchWord()
    {
        // The file is reloaded on every search, so edits made in the results but not yet saved are
        // replaced by the file's contents.
        SearchFile();
        var query = (string) EditString2[0];
        // i steps through the first field of each record: 1, 4, 7 and so on. The inner break
        // records at most one index per record, e.g. only 5 when both 5 and 6 contain the query.
        for (int i = 1; i < EditString2.length; i += 3)
            for (int j = i; j < i + 3; j++)
                if (((string) EditString2[j]).Contains(query))
                {
                    SearchNumbersED2.Add(j);
                    break;
                }
    }

    /// <summary>
    /// Draws the query box and, below it, every matching record as an editable row. A new search
    /// runs only in a frame where the query differs from LastES2Value, which starts equal to the
    /// placeholder, so the placeholder itself triggers no search.
    /// </summary>
    public virtual void CreateSearchBox()
    {
        GUI.skin = InputSkin;
        GUI.skin.textArea.fontSize = 20;
        GUI.skin.textArea.alignment = TextAnchor.MiddleCenter;
        var query = EditString2[0];
        if (!(query is string))
        {
            query = RuntimeServices.Coerce(query, typeof (string));
        }
        // The query box takes the place of the search button at the bottom of the window and holds
        // up to 50 characters.
        EditString2[0] = GUI.TextArea(new Rect(301f, 574f, 258f, 50f), (string) query, 50);
        GUI.skin.textArea.fontSize = 0;
        GUI.skin.textArea.alignment = TextAnchor.UpperLeft;
        if (!RuntimeServices.EqualityOperator(EditString2[0], LastES2Value))
        {
            SearchBox = true;
            LastES2Value = (string) EditString2[0];
            // Old matches are cleared before SearchWord adds new ones, so each index appears only
            // once.
            SearchNumbersED2.Clear();
            SearchWord();
        }
        var left = 0;
        vSbarValue = GUI.BeginScrollView(new Rect(0f, 210f, 590f, SearchFieldSize), vSbarValue,
                                         new Rect(0f, 0f, 0f, (RowOfTheNewLine*52) + 360), alwaysShowHorizontal,
                                         alwaysShowVertical);
        if (SearchBox)
        {
            // Rows are counted from 0 in each frame, so after the loop RowOfTheNewLine is the
            // number of matches drawn, and the next frame sizes its scroll view by that.
            RowOfTheNewLine = 0;
            for (int i = 0; i < SearchNumbersED2.length; i++)
                for (int j = 0; j < EditString2.length; j++)
                    if (RuntimeServices.EqualityOperator(j, SearchNumbersED2[i]))
                    {
                        int positionInRecord = j;
                        // Turns j into its position in its record, 1 to 3, because records begin
                        // at index 1. For example, j = 8 reduces to 5 and then to 2, so the record
                        // is indexes 7, 8 and 9.
                        while (positionInRecord > 3)
                            positionInRecord -= 3;
                        if (positionInRecord == 1)
                        {
                            object request = EditString2[j];
                            if (!(request is string))
                                request = RuntimeServices.Coerce(request, typeof (string));
                            EditString2[j] = GUI.TextArea(new Rect(3f, 52*RowOfTheNewLine, 358f, 50f), (string) request, 150);
                            left = 358;
                            object submitted = EditString2[j + 1];
                            if (!(submitted is string))
                                submitted = RuntimeServices.Coerce(submitted, typeof (string));
                            EditString2[j + 1] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 118f, 50f), (string) submitted, 150);
                            left += 118;
                            object answered = EditString2[j + 2];
                            if (!(answered is string))
                                answered = RuntimeServices.Coerce(answered, typeof (string));
                            EditString2[j + 2] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 94f, 50f), (string) answered, 150);
                            left += 94;
                            // The record's other two fields are skipped, so they are not matched
                            // against the same index.
                            j += 2;
                        }
                        else if (positionInRecord == 2)
                        {
                            object request = EditString2[j - 1];
                            if (!(request is string))
                                request = RuntimeServices.Coerce(request, typeof (string));
                            EditString2[j - 1] = GUI.TextArea(new Rect(3f, 52*RowOfTheNewLine, 358f, 50f), (string) request, 150);
                            left = 358;
                            object submitted = EditString2[j];
                            if (!(submitted is string))
                                submitted = RuntimeServices.Coerce(submitted, typeof (string));
                            EditString2[j] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 118f, 50f), (string) submitted, 150);
                            left += 118;
                            object answered = EditString2[j + 1];
                            if (!(answered is string))
                                answered = RuntimeServices.Coerce(answered, typeof (string));
                            EditString2[j + 1] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 94f, 50f), (string) answered, 150);
                            left += 94;
                            j++;
                        }
                        else if (positionInRecord == 3)
                        {
                            object request = EditString2[j - 2];
                            if (!(request is string))
                                request = RuntimeServices.Coerce(request, typeof (string));
                            EditString2[j - 2] = GUI.TextArea(new Rect(3f, 52*RowOfTheNewLine, 358f, 50f), (string) request, 150);
                            left = 358;
                            object submitted = EditString2[j - 1];
                            if (!(submitted is string))
                                submitted = RuntimeServices.Coerce(submitted, typeof (string));
                            EditString2[j - 1] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 118f, 50f), (string) submitted, 150);
                            left += 118;
                            object answered = EditString2[j];
                            if (!(answered is string))
                                answered = RuntimeServices.Coerce(answered, typeof (string));
                            EditString2[j] = GUI.TextArea(new Rect(3f + left, 52*RowOfTheNewLine, 94f, 50f), (string) answered, 150);
                            left += 94;
                        }
                        RowOfTheNewLine++;
                    }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// Appends one empty record and draws its three fields once in the click frame, at window y 52
    /// * RowOfTheNewLine + 208 and x 3, 122 and 241. It writes from LastArrayElement, which
    /// TablesCreate2 left at the old field count.
    /// </summary>
    public virtual void CreateNewLine()
    {
        for (int i = 0; i < 3; i++)
            EditString.Add(string.Empty);
        for (int j = 0; j < 3; j++)
        {
            object field = EditString[LastArrayElement];
            if (!(field is string))
                field = RuntimeServices.Coerce(field, typeof (string));
            EditString[LastArrayElement] = GUI.TextArea(new Rect(3f + 119*j, 52*RowOfTheNewLine + 208, 118f, 50f), (string) field, 150);
            LastArrayElement++;
        }
    }

    /// <summary>
    /// Takes a boxed value and compares it with SelectedKind through the runtime's equality. The
    /// shown code sets SelectedKind only to 1, 2 or 3, so ChangeSkin(0) selects DefaultSkin.
    /// </summary>
    public virtual void ChangeSkin(object kind)
    {
        if (RuntimeServices.EqualityOperator(SelectedKind, kind))
            GUI.skin = InputSkin;
        else
            GUI.skin = DefaultSkin;
    }

    /// <summary>
    /// Draws a month grid of six rows by seven columns, weeks starting Monday, with arrows that
    /// step CurrentMonth. FirstDayOffset blank cells come before day 1, then numbered cells up to
    /// MaxDays, then blanks. Today gets its own skin and a larger black font when the shown month
    /// and year are the current ones.
    /// </summary>
    public virtual void Calendar()
    {
        string[] weekdays = new string[7] {"П", "В", "С", "Ч", "П", "С", "Н"};
        string[] months = new string[12]
                          {
                              "Януари", "Февруари", "Март", "Април", "Май", "Юни", "Юли", "Август", "Септември", "Октомври",
                              "Ноември", "Декември"
                          };
        var dayOfWeek = DateTime.Now.DayOfWeek;
        var weekday = 0;

        var day = 1;

        ChangeSkin(0);
        if (ActiveWeek)
        {
            DefaultCalendar();
            // DefaultCalendar sets FirstDayOffset to today's day again, which the block below
            // turns into a cell count.
            FirstDayOffset = DateTime.Now.Day;
        }
        GUI.skin = CalendarSkin;
        GUI.Box(new Rect(301f, 156f, 297f, 362f), string.Empty);
        var prevClicked = GUI.Button(new Rect(305f, 160f, 50f, 50f), Prev);
        GUI.Box(new Rect(357f, 160f, 185f, 50f), months[CurrentMonth - 1] + "\t" + CurrentYear + " год.");
        var nextClicked = GUI.Button(new Rect(544f, 160f, 50f, 50f), Next);
        for (int i = 0; i < 7; i++)
            GUI.Box(new Rect((41*i) + 297 + 4 + 5, 215f, 41f, 41f), weekdays[i]);
        if (ActiveWeek)
        {
            DetectDaysOfMonth(CurrentMonth);
            // Reduces the day of the month into 1..7, e.g. day 15 becomes 8 and then 1.
            while (FirstDayOffset > 7)
                FirstDayOffset -= 7;
            if (FirstDayOffset <= 7)
            {
                // Leaves weekday at today's DayOfWeek value for Monday..Saturday (1..6) and at 0
                // for Sunday.
                for (int j = 1; j < 7; j++)
                    if (((int) dayOfWeek) == j)
                        weekday = j;
                // Steps back from today's weekday to the weekday of day 1. For example, if the
                // 15th is a Wednesday: 15 reduces to 1 and weekday is 3, so 7 + 3 - 1 = 9 reduces
                // to 2, and day 1 lands in the third column, the Wednesday one.
                FirstDayOffset = (7 + weekday) - FirstDayOffset;
                if (FirstDayOffset > 7)
                    FirstDayOffset -= 7;
            }
            ActiveWeek = false;
        }
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 7; column++)
                if ((column < FirstDayOffset) && (row == 0))
                {
                    GUI.skin = CalendarSkin;
                    GUI.Box(new Rect((41*column) + 297 + 4 + 5, (41*row) + 156 + 47 + 4 + 60, 41f, 41f), string.Empty);
                }
                else if (day > MaxDays)
                {
                    GUI.skin = CalendarSkin;
                    GUI.Box(new Rect((41*column) + 297 + 4 + 5, (41*row) + 156 + 47 + 4 + 60, 41f, 41f), string.Empty);
                }
                else
                {
                    // Only the real current date is highlighted, so browsing to another month
                    // shows no highlighted day.
                    if (DateTime.Now.Day == day && CurrentMonth == DateTime.Now.Month && CurrentYear == DateTime.Now.Year)
                    {
                        ChangeSkin(0);
                        GUI.skin.box.fontSize = 18;
                        GUI.skin.box.normal.textColor = Color.black;
                    }
                    else
                    {
                        ChangeSkin(SelectedKind);
                    }
                    GUI.Box(new Rect((41*column) + 297 + 4 + 5, (41*row) + 156 + 47 + 4 + 60, 41f, 41f), string.Empty + day);
                    day++;
                }
        }
        // The clicks are read before the grid is drawn but handled after it, so the new month
        // appears in the next frame.
        if (prevClicked)
        {
            CurrentMonth--;
            if (CurrentMonth == 0)
            {
                CurrentMonth = 12;
                CurrentYear--;
            }
            // MaxDays is set to the new, earlier month before FirstPrevMonth, which needs that
            // month's length.
            DetectDaysOfMonth(CurrentMonth);
            FirstPrevMonth();
        }
        if (nextClicked)
        {
            CurrentMonth++;
            if (CurrentMonth == 13)
            {
                CurrentMonth = 1;
                CurrentYear++;
            }
            // FirstNextMonth runs while MaxDays still holds the month being left, which its
            // arithmetic needs; DetectDaysOfMonth updates it only afterwards.
            FirstNextMonth();
            DetectDaysOfMonth(CurrentMonth);
        }
        GUI.skin = DefaultSkin;
    }

    /// <summary>
    /// Sets MaxDays for months 1 to 12 and leaves it unchanged for any other value. February has 29
    /// days when CurrentYear divides evenly by 4, e.g. 2024 / 4 = 506 and 506 * 4 = 2024, and 28
    /// otherwise.
    /// </summary>
    public virtual void DetectDaysOfMonth(object month)
    {
        Full = CurrentYear/4;
        if ((((RuntimeServices.EqualityOperator(month, 1) || RuntimeServices.EqualityOperator(month, 3)) ||
              RuntimeServices.EqualityOperator(month, 5)) || RuntimeServices.EqualityOperator(month, 7)) ||
            (((RuntimeServices.EqualityOperator(month, 8) || RuntimeServices.EqualityOperator(month, 10)) ||
              RuntimeServices.EqualityOperator(month, 12))))
            MaxDays = 31;
        else if (((RuntimeServices.EqualityOperator(month, 4) || RuntimeServices.EqualityOperator(month, 6)) ||
                  RuntimeServices.EqualityOperator(month, 9)) || RuntimeServices.EqualityOperator(month, 11))
            MaxDays = 30;
        else if (RuntimeServices.EqualityOperator(month, 2))
            if ((Full*4) == CurrentYear)
                MaxDays = 29;
            else
                MaxDays = 28;
    }

    /// <summary>
    /// Finds the earlier month's first-row offset from the current one, with MaxDays already set to
    /// the earlier month. For example, current offset 2 and a 31-day earlier month give 2 + 42 - 31
    /// = 13, which reduces to 6, a Sunday start.
    /// </summary>
    public virtual void FirstPrevMonth()
    {
        var offset = FirstDayOffset + 42 - MaxDays;
        while (offset > 7)
            offset -= 7;
        FirstDayOffset = offset;
    }

    /// <summary>
    /// Finds the next month's first-row offset while MaxDays still holds the month being left. For
    /// example, offset 2 with 31 days uses 33 of the 42 cells; 42 - 33 = 9 reduces to 2, and 7 - 2
    /// = 5 puts day 1 in the Saturday column.
    /// </summary>
    public virtual void FirstNextMonth()
    {
        var usedCells = MaxDays + FirstDayOffset;
        int offset = 42 - usedCells;
        while (offset > 7)
            offset -= 7;
        offset = 7 - offset;
        FirstDayOffset = offset;
    }

    /// <summary>
    /// Brings the calendar back to today. Setting ActiveWeek makes the next Calendar call turn the
    /// day number in FirstDayOffset into a cell offset.
    /// </summary>
    public virtual void DefaultCalendar()
    {
        ActiveWeek = true;
        CurrentDay = DateTime.Now.Day;
        FirstDayOffset = CurrentDay;
        CurrentMonth = DateTime.Now.Month;
        CurrentYear = DateTime.Now.Year;
    }
}
