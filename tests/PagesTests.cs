/*
 * Exercises the option pages and dialogs through the Module1 entry points, with Host providing
 * windows and controls and Maps dispatching message-map entries. Each test follows the same order:
 * create the object, give it a window with Open, run a load exchange, fill or change the controls,
 * run a save exchange, then fire a command, handler or OnOK. Each test then checks
 * Settings.Current or the state of the controls. Settings.Current is shared static state, so every
 * test assigns each setting it later asserts before it builds its page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ATL;
using Quanorel.Hitbase.Configuration;
using Xunit;

/// <summary>
/// Drives the option pages and dialogs as MFC would: the page and its window, a data exchange into
/// the controls, the user's changes, an exchange back, then the handler.
/// </summary>
public unsafe class PagesTests
{
    /// <summary>
    /// Gives the object its window; exchanges, control queries and the create handlers depend on
    /// it, as the sheet test shows by getting -1 from OnCreate before Open and 0 after.
    /// </summary>
    private static void Open(void* page)
    {
        Module1.DialogCreate((CDialog*)page, 0u, null);
    }

    [Fact]
    public void DatabasePage_TogglesItsControlsAndOkWritesEachSetting()
    {
        // These values are loaded into the controls by the first exchange, and any that no control
        // changes must come back unchanged from OnOK.
        Settings s = Settings.Current;
        s.AutoBackup = true;
        s.ShowOnlyUsedCodes = true;
        s.AutoSaveCDs = false;
        s.AutoDateToday = true;
        s.SamplerUseFixedArtist = false;
        s.SamplerFixedArtistText = "Various";
        s.NoDuplicateArchiveNumbers = true;
        s.AutoBackupDirectory = "/backup";
        s.FreeArchiveNumberSearchWithGaps = true;
        s.AutoCompleteArtist = true;
        s.AutoCompleteCDTitle = false;
        s.AutoCompleteTrackname = true;
        s.SortArchiveNumberNumeric = true;
        s.AdjustSpelling = 0;
        s.ArtistDisplay = 2;
        COptDatabase* page = (COptDatabase*)Module1.OptDatabaseCreateObject();
        Open(page);
        // false loads members into the controls; true, used later, reads the controls back into
        // the members.
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptDatabaseDoDataExchange(page, &dx);
        Assert.True(Host.Checked(page, 1018));
        Assert.Equal("Various", Host.Text(page, 1255));
        // Both combos are filled with nothing selected (-1) before OnInitDialog; ArtistDisplay
        // still reads 2 after OnOK, so a combo left unselected does not overwrite its setting.
        Host.Choose(page, 1460, -1, "none", "first letter", "all words");
        Host.Choose(page, 1489, -1, "artist", "last name, first name", "first name last name");
        Assert.Equal(1, Module1.OptDatabaseOnInitDialog(page));

        Host.Check(page, 1254, true);
        Host.Type(page, 1255, "VA");
        Host.Check(page, 1018, false);
        // With 1 this message makes the spelling combo hold the second entry, which OnOK stores as
        // AdjustSpelling 1.
        Host.SendMessageW(Host.Control(page, 1460), 334u, (IntPtr)1, null);
        // The save exchange runs before the commands, following the order the class summary gives:
        // exchange back, then handler.
        dx = Host.Exchange(page, true);
        Module1.OptDatabaseDoDataExchange(page, &dx);
        AFX_MSGMAP* map = Module1.OptDatabaseGetMessageMap(page);
        // Checking 1254 must enable 1255 and 1256, and clearing 1018 must disable 1339 and 1425.
        Maps.Command(map, page, 0u, 1254u);
        Maps.Command(map, page, 0u, 1018u);
        Assert.True(Host.Enabled(page, 1255) && Host.Enabled(page, 1256));
        Assert.False(Host.Enabled(page, 1339) || Host.Enabled(page, 1425));

        Module1.OptDatabaseOnOK(page);
        Assert.True(s.SamplerUseFixedArtist);
        Assert.Equal("VA", s.SamplerFixedArtistText);
        Assert.False(s.AutoBackup);
        Assert.Equal(1, s.AdjustSpelling);
        Assert.Equal(2, s.ArtistDisplay);
        Assert.Equal("/backup", s.AutoBackupDirectory);
        // The expected flags equal the values assigned at the top, so OnOK writes these settings
        // without altering them.
        Assert.Equal(new[] { true, false, true, true, true, true, false, true, true }, new[] { s.ShowOnlyUsedCodes, s.AutoSaveCDs, s.AutoDateToday, s.NoDuplicateArchiveNumbers, s.FreeArchiveNumberSearchWithGaps, s.AutoCompleteArtist, s.AutoCompleteCDTitle, s.AutoCompleteTrackname, s.SortArchiveNumberNumeric });
    }

    [Fact]
    public void MiscPage_OkWritesTheControlsAndKeepsTheTimeFormat()
    {
        Settings s = Settings.Current;
        s.ShowSplashScreen = true;
        s.AutoCheckNewVersion = false;
        s.AutoCheckAnnouncement = true;
        s.DefaultCDCoverPath = "/covers";
        s.UseMCI = true;
        s.DisableCDText = false;
        s.DisableScreenSaver = true;
        s.TimeFormat = TimeFormat.HoursMinutesSeconds;
        COptMisc* page = (COptMisc*)Module1.OptMiscCreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptMiscDoDataExchange(page, &dx);
        // The time-format combo has nothing selected, and OnOK still keeps HoursMinutesSeconds.
        Host.Choose(page, 1005, -1, "m:ss", "h:mm:ss");
        Assert.Equal(1, Module1.OptMiscOnInitDialog(page));
        // Clearing 1132 is what turns ShowSplashScreen off; the other flags must survive OnOK
        // unchanged.
        Host.Check(page, 1132, false);
        Host.Type(page, 1402, "/new covers");
        dx = Host.Exchange(page, true);
        Module1.OptMiscDoDataExchange(page, &dx);

        Module1.OptMiscOnOK(page);
        Assert.False(s.ShowSplashScreen);
        Assert.Equal("/new covers", s.DefaultCDCoverPath);
        Assert.Equal(TimeFormat.HoursMinutesSeconds, s.TimeFormat);
        Assert.Equal(new[] { false, true, true, false, true }, new[] { s.AutoCheckNewVersion, s.AutoCheckAnnouncement, s.UseMCI, s.DisableCDText, s.DisableScreenSaver });
    }

    [Fact]
    public void SymbolPage_ShowsAndStoresTheSymbolBits()
    {
        // 0x45 | 0x80 is 0xC5, so bits 0, 2, 6 and 7 are set.
        Settings.Current.ShowSymbol = 0x45 | 0x80;
        Settings.Current.SymbolInTaskbar = true;
        COptSymbol* page = (COptSymbol*)Module1.OptSymbolCreateObject();
        Open(page);
        // Unlike the other pages, OnInitDialog runs before the load exchange here.
        Assert.Equal(1, Module1.OptSymbolOnInitDialog(page));
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptSymbolDoDataExchange(page, &dx);
        // The ids are listed in bit order, then the taskbar box: 0x45 sets bits 0, 2 and 6,
        // matching true in the first, third and seventh places, and 1012 shows SymbolInTaskbar.
        Assert.Equal(new[] { true, false, true, false, false, false, true, true }, new[] { 100, 102, 101, 104, 103, 105, 1249, 1012 }.ConvertAll(id => Host.Checked(page, id)));

        Host.Check(page, 100, false);
        Host.Check(page, 104, true);
        Host.Check(page, 1012, false);
        dx = Host.Exchange(page, true);
        Module1.OptSymbolDoDataExchange(page, &dx);
        ((delegate*<COptSymbol*, void>)Maps.Handler(Module1.OptSymbolGetMessageMap(page), 2u, 0u, 0u))(page);
        // After clearing 100 (bit 0) and checking 104 (bit 3) the boxes give bits 2, 3 and 6,
        // which is 0x4C; bit 0x80, which no box shows, is not kept.
        Assert.Equal(0x4C, Settings.Current.ShowSymbol);
        Assert.False(Settings.Current.SymbolInTaskbar);
    }

    /// <summary>
    /// Replaces the archive list with one active file archive per name, then builds, loads and
    /// initialises the page; the list control holds one row per archive.
    /// </summary>
    private static COptionsCDArchivPage* ArchivPage(params string[] names)
    {
        Settings.Current.CDArchives.Clear();
        foreach (string name in names)
        {
            Settings.Current.CDArchives.Add(new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_FILE, ArchiveName = name });
        }
        COptionsCDArchivPage* page = (COptionsCDArchivPage*)Module1.OptionsCDArchivPageCreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptionsCDArchivPageDoDataExchange(page, &dx);
        Assert.Equal(1, Module1.OptionsCDArchivPageOnInitDialog(page));
        return page;
    }

    private static void Select(COptionsCDArchivPage* page, int row)
    {
        // The list control lives at offset 168 inside the page; the same offset is read later as a
        // CGridListCtrl to get the selected row.
        CListCtrl* list = (CListCtrl*)((byte*)page + 168);
        // Clears the selection on every row (-1) before selecting one row, so exactly one row ends
        // up selected.
        Module1.ListCtrlSetItemState(list, -1, 0u, 2u);
        Module1.ListCtrlSetItemState(list, row, 2u, 2u);
        int result;
        // Setting the item state does not run the page's handler here, so it is called by hand to
        // update the buttons.
        Module1.OptionsCDArchivPageOnItemChangedList(page, null, &result);
    }

    /// <summary>
    /// Enabled state of the five archive buttons, in a fixed order so the tests can compare whole
    /// arrays.
    /// </summary>
    private static bool[] Buttons(COptionsCDArchivPage* page) => new[] { 1093, 1003, 110, 1094, 1095 }.ConvertAll(id => Host.Enabled(page, id));

    /// <summary>
    /// Archive names in their current order in Settings.Current.
    /// </summary>
    private static string[] Names() => Settings.Current.CDArchives.ConvertAll(a => a.ArchiveName).ToArray();

    [Fact]
    public void CDArchivPage_ButtonsFollowTheSelectionAndMovesReorderTheArchives()
    {
        COptionsCDArchivPage* page = ArchivPage("a", "b", "c");
        Assert.Equal(3, Host.SendMessageW(Host.Control(page, 1316), 4100u, IntPtr.Zero, null));
        // With no row selected, every button is disabled.
        Assert.Equal(new[] { false, false, false, false, false }, Buttons(page));
        Select(page, 0);
        // On the first row 1094 is off, on the last row 1095 is off, and in the middle all five
        // are on.
        Assert.Equal(new[] { true, true, true, false, true }, Buttons(page));
        Select(page, 1);
        Assert.Equal(new[] { true, true, true, true, true }, Buttons(page));
        Select(page, 2);
        Assert.Equal(new[] { true, true, true, true, false }, Buttons(page));

        AFX_MSGMAP* map = Module1.OptionsCDArchivPageGetMessageMap(page);
        // 1094 moves the selected archive up: "c" at row 2 goes to row 1, giving a, c, b, and the
        // selection follows it to row 1.
        Maps.Command(map, page, 0u, 1094u);
        Assert.Equal(new[] { "a", "c", "b" }, Names());
        Assert.Equal(1, Module1.GridListGetSelectedItem((CGridListCtrl*)((byte*)page + 168)));
        Select(page, 0);
        // 1095 moves "a" from row 0 down to row 1, giving c, a, b, with the selection again on row
        // 1.
        Maps.Command(map, page, 0u, 1095u);
        Assert.Equal(new[] { "c", "a", "b" }, Names());
        Assert.Equal(1, Module1.GridListGetSelectedItem((CGridListCtrl*)((byte*)page + 168)));
        Assert.Equal(new[] { true, true, true, true, true }, Buttons(page));
    }

    [Fact]
    public void CDArchivPage_DoubleClickEditsTheArchiveAndOkWritesTheFlags()
    {
        COptionsCDArchivPage* page = ArchivPage("a.xml", "server");
        string shown = null, typed = "other server";
        // Runs in place of the modal loop: it loads the edit dialog, records the name it shows,
        // types a new one, picks the third type and saves.
        Host.ModalHost user = dialog =>
        {
            CDataExchange load = Host.Exchange(dialog, false);
            Module1.CDArchiveNewDlgDoDataExchange((CCDArchiveNewDlg*)dialog, &load);
            shown = Host.Text(dialog, 1086);
            Host.Type(dialog, 1086, typed);
            Host.Choose(dialog, 1322, 2, "file", "online", "web service");
            CDataExchange save = Host.Exchange(dialog, true);
            Module1.CDArchiveNewDlgDoDataExchange((CCDArchiveNewDlg*)dialog, &save);
        };
        Select(page, 1);
        int result;
        // A modal result of 1 keeps the edits: the name becomes "other server" and combo index 2
        // becomes ARCHIVE_ONLINE_OPENMP_AS_WS.
        Host.HostSetModal(1, user);
        Module1.OptionsCDArchivPageOnDblClkList(page, null, &result);
        Assert.Equal("server", shown);
        Assert.Equal(new[] { "a.xml", "other server" }, Names());
        Assert.Equal(CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS, Settings.Current.CDArchives[1].Type);
        Assert.Equal(1, Module1.GridListGetSelectedItem((CGridListCtrl*)((byte*)page + 168)));

        typed = "cancelled";
        // With result 2 the typed "cancelled" is discarded and the archive keeps its name.
        Host.HostSetModal(2, user);
        Module1.OptionsCDArchivPageOnDblClkList(page, null, &result);
        Assert.Equal("other server", Settings.Current.CDArchives[1].ArchiveName);
        // Keeps the delegate reachable through both modal runs.
        GC.KeepAlive(user);

        // These four boxes map in order to the four flags asserted after OnOK.
        Host.Check(page, 1341, true);
        Host.Check(page, 1493, false);
        Host.Check(page, 1342, true);
        Host.Check(page, 1343, false);
        CDataExchange dx = Host.Exchange(page, true);
        Module1.OptionsCDArchivPageDoDataExchange(page, &dx);
        Module1.OptionsCDArchivPageOnOK(page);
        Settings s = Settings.Current;
        Assert.Equal(new[] { true, false, true, false }, new[] { s.DontSearchDataCDsInCDArchive, s.AutoInsertQueue, s.AutoSearchCover, s.AutoSearchLyrics });
        // Empties the shared archive list so later tests start without these entries.
        Settings.Current.CDArchives.Clear();
    }

    [Fact]
    public void PlayPage_TogglesItsControlsAuthorizesAndOkWritesEachSetting()
    {
        Settings s = Settings.Current;
        // Scrobbling starts on and both password settings start off, so every asserted value after
        // OnOK differs from its start except PartyModeAllowPlayNext.
        s.ScrobbleActive = true;
        s.PartyModusEnablePassword = false;
        s.PartyModusPassword = "";
        s.PartyModeAllowPlayNext = true;
        s.PartyModeAllowPlayLast = false;
        COptionsPlayPage* page = (COptionsPlayPage*)Module1.OptionsPlayPageCreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptionsPlayPageDoDataExchange(page, &dx);
        Host.Check(page, 1012, true);
        Host.Type(page, 1678, "secret");
        Host.Check(page, 1001, false);
        Host.Check(page, 1021, true);
        dx = Host.Exchange(page, true);
        Module1.OptionsPlayPageDoDataExchange(page, &dx);
        AFX_MSGMAP* map = Module1.OptionsPlayPageGetMessageMap(page);
        // Checking 1012 must enable 1678, 1020 and 1021; clearing 1001 must disable 1002 and 1003.
        Maps.Command(map, page, 0u, 1012u);
        Maps.Command(map, page, 0u, 1001u);
        Assert.Equal(new[] { true, true, true, false, false }, new[] { 1678, 1020, 1021, 1002, 1003 }.ConvertAll(id => Host.Enabled(page, id)));

        // Output is captured only around command 1002 and the console is restored before the
        // assert.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Maps.Command(map, page, 0u, 1002u);
        Console.SetOut(console);
        Assert.Contains("authorization requested", output.ToString());

        Module1.OptionsPlayPageOnOK(page);
        // ScrobbleActive follows 1001, PartyModusEnablePassword follows 1012 and
        // PartyModeAllowPlayLast follows 1021.
        Assert.Equal(new[] { false, true, true, true }, new[] { s.ScrobbleActive, s.PartyModusEnablePassword, s.PartyModeAllowPlayNext, s.PartyModeAllowPlayLast });
        Assert.Equal("secret", s.PartyModusPassword);
    }

    [Fact]
    public void SoundsPage_OkKeepsEachComboSettingAndStoresTheDetectionSettings()
    {
        Settings s = Settings.Current;
        s.DetectTrackInfoFromFilename = true;
        s.DetectTrackInfoDelimiter = " - ";
        s.DeleteLeadingNumbers = true;
        s.VirtualCDOutputDevice = 1;
        s.UseID3Version = 1;
        s.VirtualCDBufferSize = 0;
        s.OutputDevice = 2;
        s.OutputDevicePreListen = 0;
        COptionsSoundsPage* page = (COptionsSoundsPage*)Module1.OptionsSoundsPageCreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptionsSoundsPageDoDataExchange(page, &dx);
        Assert.Equal(" - ", Host.Text(page, 1627));
        // All five combos are filled with nothing selected, and OnOK must keep each of the five
        // device and version settings at its start value.
        Host.Choose(page, 1406, -1, "drive D", "drive E");
        Host.Choose(page, 1407, -1, "ID3 v1", "ID3 v2");
        Host.Choose(page, 1479, -1, "small", "large");
        Host.Choose(page, 1480, -1, "speakers", "headphones", "line out");
        Host.Choose(page, 1481, -1, "headphones");
        Assert.Equal(1, Module1.OptionsSoundsPageOnInitDialog(page));
        Host.Check(page, 1626, false);
        Host.Type(page, 1627, "_");
        dx = Host.Exchange(page, true);
        Module1.OptionsSoundsPageDoDataExchange(page, &dx);
        // Clearing 1626 disables both the delimiter box 1627 and 1628.
        Maps.Command(Module1.OptionsSoundsPageGetMessageMap(page), page, 0u, 1626u);
        Assert.False(Host.Enabled(page, 1627) || Host.Enabled(page, 1628));

        Module1.OptionsSoundsPageOnOK(page);
        Assert.Equal(new[] { 1, 1, 0, 2, 0 }, new[] { s.VirtualCDOutputDevice, s.UseID3Version, s.VirtualCDBufferSize, s.OutputDevice, s.OutputDevicePreListen });
        Assert.False(s.DetectTrackInfoFromFilename);
        Assert.Equal("_", s.DetectTrackInfoDelimiter);
        Assert.True(s.DeleteLeadingNumbers);
    }

    [Fact]
    public void CDPlayerPage_RefusesAValueOutsideOneToNinety()
    {
        COptCDPlayer* page = (COptCDPlayer*)Module1.OptCDPlayerCreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.OptCDPlayerDoDataExchange(page, &dx);
        // 91 and 0 fall outside 1 to 90 and "ten" is no number; each must set m_bFailed on its own
        // fresh exchange.
        foreach (string refused in new[] { "91", "0", "ten" })
        {
            Host.Type(page, 1017, refused);
            dx = Host.Exchange(page, true);
            Module1.OptCDPlayerDoDataExchange(page, &dx);
            Assert.Equal(1, dx.m_bFailed);
        }
        Host.Type(page, 1017, "90");
        dx = Host.Exchange(page, true);
        Module1.OptCDPlayerDoDataExchange(page, &dx);
        Assert.Equal(0, dx.m_bFailed);
        // After a successful exchange the accepted value is the int at offset 516 of the page.
        Assert.Equal(90, *(int*)((byte*)page + 516));
    }

    /// <summary>
    /// Builds the edit dialog by hand: 988 bytes, the dialog base, the controls and strings at
    /// fixed offsets, then a window and a load exchange.
    /// </summary>
    private static CCDArchiveNewDlg* NewArchiveDialog()
    {
        CCDArchiveNewDlg* dialog = (CCDArchiveNewDlg*)Module1.AllocateMemory(988u);
        Module1.DialogConstruct((CDialog*)dialog, 0u, null);
        Module1.ConstructControls(dialog, 148, 264, 380, 496, 640, 756, 872);
        Module1.ConstructStrings(dialog, 616, 636);
        *(int*)((byte*)dialog + 620) = -1;
        Open(dialog);
        CDataExchange dx = Host.Exchange(dialog, false);
        Module1.CDArchiveNewDlgDoDataExchange(dialog, &dx);
        return dialog;
    }

    /// <summary>
    /// Reads the controls back into the members; the dialog's handlers run after this in each step.
    /// </summary>
    private static void Save(CCDArchiveNewDlg* dialog)
    {
        CDataExchange dx = Host.Exchange(dialog, true);
        Module1.CDArchiveNewDlgDoDataExchange(dialog, &dx);
    }

    [Fact]
    public void NewArchiveDialog_EnablesControlsByTypeAndOkNeedsTypeAndName()
    {
        CCDArchiveNewDlg* dialog = NewArchiveDialog();
        AFX_MSGMAP* map = Module1.CDArchiveNewDlgGetMessageMap(dialog);
        // Type 0 with no name: only 1144 is enabled and OK (1) stays off.
        Host.Choose(dialog, 1322, 0, "0", "1", "2", "3", "4", "5");
        Save(dialog);
        Maps.Command(map, dialog, 1u, 1322u);
        Assert.Equal(new[] { true, false, false, false, false }, new[] { 1144, 1, 1386, 1409, 1410 }.ConvertAll(id => Host.Enabled(dialog, id)));

        Host.Type(dialog, 1086, "archive.xml");
        Save(dialog);
        // Typing a name and sending notification 5 on 1086 turns OK on.
        Maps.Command(map, dialog, 5u, 1086u);
        Assert.True(Host.Enabled(dialog, 1));

        // With 1 the message above made the spelling combo hold its second entry; with 3 here it
        // makes type 3 current, which enables 1, 1386 and 1409 and leaves 1410 off until 1409 is
        // checked.
        Host.SendMessageW(Host.Control(dialog, 1322), 334u, (IntPtr)3, null);
        Save(dialog);
        Maps.Command(map, dialog, 0u, 1409u);
        Assert.Equal(new[] { false, true, true, true, false }, new[] { 1144, 1, 1386, 1409, 1410 }.ConvertAll(id => Host.Enabled(dialog, id)));
        Host.Check(dialog, 1409, true);
        Save(dialog);
        Maps.Command(map, dialog, 0u, 1409u);
        Assert.True(Host.Enabled(dialog, 1410));

        // No save exchange runs before this command, yet the string at 616 holds "Archive X", so
        // notification 1 on 1086 reads the text from the control itself.
        Host.Choose(dialog, 1086, 0, "Archive X");
        Maps.Command(map, dialog, 1u, 1086u);
        Assert.Equal("Archive X", Host.String((byte*)dialog + 616));

        // With no type selected OK is disabled even though a name is present.
        Host.SendMessageW(Host.Control(dialog, 1322), 334u, (IntPtr)(-1), null);
        Save(dialog);
        Module1.CDArchiveNewDlgUpdateControls(dialog);
        Assert.False(Host.Enabled(dialog, 1));
    }

    [Fact]
    public void ArchiveFieldsAndProxyDialogs_ExchangeAndFollowTheProxyRadio()
    {
        // Only allocated and given a window; the int at 156 set to 1 loads as a checked 1286.
        COptionsCDArchiveFieldsDlg* fields = (COptionsCDArchiveFieldsDlg*)Module1.AllocateMemory(172u);
        Open(fields);
        *(int*)((byte*)fields + 156) = 1;
        CDataExchange dx = Host.Exchange(fields, false);
        Module1.OptionsCDArchiveFieldsDlgDoDataExchange(fields, &dx);
        Assert.True(Host.Checked(fields, 1286));
        // OnOK hides the dialog's window.
        Module1.OptionsCDArchiveFieldsDlgOnOK(fields);
        Assert.Equal(0, Host.IsWindowVisible(Host.Window(fields)));

        COptionsCDArchiveProxyDlg* proxy = (COptionsCDArchiveProxyDlg*)Module1.AllocateMemory(624u);
        Module1.DialogConstruct((CDialog*)proxy, 0u, null);
        Module1.ConstructControls(proxy, 148, 264, 380, 496);
        Module1.ConstructStrings(proxy, 616);
        Open(proxy);
        dx = Host.Exchange(proxy, false);
        Module1.OptionsCDArchiveProxyDlgDoDataExchange(proxy, &dx);
        Assert.Equal(1, Module1.OptionsCDArchiveProxyDlgOnInitDialog(proxy));
        // After OnInitDialog the proxy host (1355) and port (1401) boxes start disabled.
        Assert.False(Host.Enabled(proxy, 1355) || Host.Enabled(proxy, 1401));

        Host.Check(proxy, 1353, false);
        Host.Check(proxy, 1354, true);
        Host.Type(proxy, 1401, "8080");
        dx = Host.Exchange(proxy, true);
        Module1.OptionsCDArchiveProxyDlgDoDataExchange(proxy, &dx);
        // Choosing radio 1354 enables both boxes; the save exchange stored the typed port as the
        // int 8080 at offset 620.
        Maps.Command(Module1.OptionsCDArchiveProxyDlgGetMessageMap(proxy), proxy, 0u, 1354u);
        Assert.True(Host.Enabled(proxy, 1355) && Host.Enabled(proxy, 1401));
        Assert.Equal(8080, *(int*)((byte*)proxy + 620));

        Host.Check(proxy, 1353, true);
        Host.Check(proxy, 1354, false);
        dx = Host.Exchange(proxy, true);
        Module1.OptionsCDArchiveProxyDlgDoDataExchange(proxy, &dx);
        // Switching back to 1353 disables both boxes again.
        Maps.Command(Module1.OptionsCDArchiveProxyDlgGetMessageMap(proxy), proxy, 0u, 1353u);
        Assert.False(Host.Enabled(proxy, 1355) || Host.Enabled(proxy, 1401));
    }

    [Fact]
    public void HtmlExportDialog_OkNeedsBothTitleAndFileName()
    {
        // OK (1) turns on only when both the title (1487) and the file name (1488) hold text; each
        // edit is followed by a save and notification 768.
        CHTMLExportDlg* dialog = (CHTMLExportDlg*)Module1.AllocateMemory(300u);
        Module1.DialogConstruct((CDialog*)dialog, 0u, null);
        Module1.ConstructStrings(dialog, 148, 152, 156, 160);
        Module1.ConstructControls(dialog, 184);
        Open(dialog);
        AFX_MSGMAP* map = Module1.HTMLExportDlgGetMessageMap(dialog);
        Host.Type(dialog, 1487, "My CDs");
        CDataExchange dx = Host.Exchange(dialog, true);
        Module1.HTMLExportDlgDoDataExchange(dialog, &dx);
        Maps.Command(map, dialog, 768u, 1487u);
        Assert.False(Host.Enabled(dialog, 1));
        Host.Type(dialog, 1488, "cds.html");
        dx = Host.Exchange(dialog, true);
        Module1.HTMLExportDlgDoDataExchange(dialog, &dx);
        Maps.Command(map, dialog, 768u, 1488u);
        Assert.True(Host.Enabled(dialog, 1));
        Host.Type(dialog, 1487, "");
        dx = Host.Exchange(dialog, true);
        Module1.HTMLExportDlgDoDataExchange(dialog, &dx);
        Maps.Command(map, dialog, 768u, 1487u);
        Assert.False(Host.Enabled(dialog, 1));
    }

    /// <summary>
    /// Entry count of a list box, as the assertions use it.
    /// </summary>
    private static int Count(void* page, int id) => Host.SendMessageW(Host.Control(page, id), 395u, IntPtr.Zero, null);

    /// <summary>
    /// Copies the text of one list-box entry into a freshly constructed CStringT and returns it as
    /// a managed string; offset picks which list box inside the page.
    /// </summary>
    private static string Entry(void* page, int offset, int index)
    {
        CStringT* text = Module1.StringConstruct((CStringT*)Module1.AllocateMemory(4u));
        Module1.ListBoxGetText((CListBox*)((byte*)page + offset), index, text);
        return Host.String(text);
    }

    [Fact]
    public void ExportFieldPages_DoubleClickMovesAFieldAcrossAndBackAndTheButtonsFollow()
    {
        CHitExportTextPage3* page = (CHitExportTextPage3*)Module1.HitExportTextPage3CreateObject();
        Open(page);
        CDataExchange dx = Host.Exchange(page, false);
        Module1.HitExportTextPage3DoDataExchange(page, &dx);
        Host.SendMessageW(Host.Control(page, 1052), 384u, IntPtr.Zero, "Artist");
        Host.SendMessageW(Host.Control(page, 1052), 384u, IntPtr.Zero, "Title");
        // With 0 this selects the first entry, "Artist", before notification 1 updates the
        // buttons.
        Host.SendMessageW(Host.Control(page, 1052), 390u, IntPtr.Zero, null);
        AFX_MSGMAP* map = Module1.HitExportTextPage3GetMessageMap(page);
        Maps.Command(map, page, 1u, 1052u);
        int[] buttons = { 1056, 1057, 1058, 1060, 1100, 1101 };
        Assert.Equal(new[] { true, false, true, false, false, false }, buttons.ConvertAll(id => Host.Enabled(page, id)));

        // Notification 2 on 1052 moves the selected field across: each list then holds one entry.
        Maps.Command(map, page, 2u, 1052u);
        Assert.Equal(new[] { 1, 1 }, new[] { Count(page, 1052), Count(page, 1063) });
        Assert.Equal("Artist", Entry(page, 984, 0));
        Assert.Equal(new[] { false, true, true, true, false, false }, buttons.ConvertAll(id => Host.Enabled(page, id)));
        Host.SendMessageW(Host.Control(page, 1052), 390u, IntPtr.Zero, null);
        Maps.Command(map, page, 2u, 1052u);
        Assert.Equal(new[] { false, true, false, true, true, false }, buttons.ConvertAll(id => Host.Enabled(page, id)));
        Host.SendMessageW(Host.Control(page, 1063), 390u, IntPtr.Zero, null);
        Maps.Command(map, page, 2u, 1063u);
        // Tracing the moves shows the list box at offset 984 is 1063 and the one at 868 is 1052:
        // Title went across second, then Artist was moved back.
        Assert.Equal(new[] { "Title", "Artist" }, new[] { Entry(page, 984, 0), Entry(page, 868, 0) });

        CHitExportTextPage4* page4 = (CHitExportTextPage4*)Module1.HitExportTextPage4CreateObject();
        Open(page4);
        dx = Host.Exchange(page4, false);
        Module1.HitExportTextPage4DoDataExchange(page4, &dx);
        Host.SendMessageW(Host.Control(page4, 1065), 384u, IntPtr.Zero, "Year");
        Host.SendMessageW(Host.Control(page4, 1065), 390u, IntPtr.Zero, null);
        AFX_MSGMAP* map4 = Module1.HitExportTextPage4GetMessageMap(page4);
        Maps.Command(map4, page4, 2u, 1065u);
        Assert.Equal(new[] { false, true, false, true, false, false }, buttons.ConvertAll(id => Host.Enabled(page4, id)));
        Maps.Command(map4, page4, 2u, 1064u);
        // The last double-click on 1064 leaves Year in 1065 and 1064 empty.
        Assert.Equal(new[] { 1, 0 }, new[] { Count(page4, 1065), Count(page4, 1064) });
    }

    [Fact]
    public void Sheets_CreateOnlyOverAWindowAndTheExportSheetPostsItsStartMessage()
    {
        // The create handler is taken from the message map and called directly; without a window
        // it returns -1 and after Open it returns 0.
        COptionsSheet* options = (COptionsSheet*)Module1.AllocateMemory(256u);
        var optionsCreate = (delegate*<COptionsSheet*, tagCREATESTRUCTW*, int>)Maps.Handler(Module1.OptionsSheetGetMessageMap(options), 1u, 0u, 0u);
        Assert.Equal(-1, optionsCreate(options, null));
        Open(options);
        Assert.Equal(0, optionsCreate(options, null));
        Assert.Equal(1, Module1.OptionsSheetOnInitDialog(options));

        CHitExportTextSheet* export = (CHitExportTextSheet*)Module1.AllocateMemory(256u);
        var exportCreate = (delegate*<CHitExportTextSheet*, tagCREATESTRUCTW*, int>)Maps.Handler(Module1.HitExportTextSheetGetMessageMap(export), 1u, 0u, 0u);
        Assert.Equal(-1, exportCreate(export, null));
        Open(export);
        Assert.Equal(0, exportCreate(export, null));
        long* msg = stackalloc long[4];
        // Removes the message the export sheet posted while being created.
        Assert.Equal(1, Host.PeekMessageW(msg, Host.Window(export), 0u, 0u, 1u));
        // The long array is read as a MSG: msg[1] holds the message number in its low 32 bits and
        // msg[3] holds lParam.
        Assert.Equal(new[] { 1136L, 6L }, new[] { msg[1] & 0xFFFFFFFF, msg[3] });

        COptionsPlugInsPage* plugIns = (COptionsPlugInsPage*)Module1.OptionsPlugInsPageCreateObject();
        Open(plugIns);
        Assert.Equal(1, Module1.OptionsPlugInsPageOnInitDialog(plugIns));
    }
}

/// <summary>
/// Lets the tests call ConvertAll on plain arrays by forwarding to Array.ConvertAll.
/// </summary>
internal static class ArrayExtensions
{
    public static TResult[] ConvertAll<T, TResult>(this T[] items, Converter<T, TResult> convert) => Array.ConvertAll(items, convert);
}
