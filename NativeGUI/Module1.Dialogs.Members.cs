/*
 * Builds the native dialog objects in memory the caller supplies, and builds the message maps that
 * send their notifications to the handlers in Module1.Dialogs.cs. Each XxxConstruct runs the base
 * property page constructor, then WndConstruct or StringConstruct on the embedded members at fixed
 * byte offsets, then copies values from Settings.Current into the int and string members. The
 * page's DoDataExchange later pushes those members into the controls. Each map getter builds its
 * AFX_MSGMAP on first use and keeps it in a static field, so every instance of that dialog shares
 * one map. The helpers at the end move list box entries and keep the export pages' buttons in step
 * with their two field lists.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using Quanorel.Hitbase.Configuration;

/// <summary>
/// The constructors of the option and export pages, their message maps and the list handlers.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Every page map below is built with this base map as its first argument. The two sheet maps
	/// use PropertySheetGetThisMessageMap instead, and the three plain dialog maps use
	/// DialogGetThisMessageMap.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertyPageGetThisMessageMap", SetLastError = true)]
	internal unsafe static extern AFX_MSGMAP* PropertyPageGetThisMessageMap();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PropertySheetGetThisMessageMap", SetLastError = true)]
	internal unsafe static extern AFX_MSGMAP* PropertySheetGetThisMessageMap();

	/// <summary>
	/// The only caller is OptionsSoundsPageConfigureOutput. It passes the page as the window and
	/// the output combo's current index as the device number, so devices are numbered in the
	/// combo's list order.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ConfigureOutputDevice", SetLastError = true)]
	internal unsafe static extern void ConfigureOutputDevice(CWnd* p0, int p1);

	// Message and notification codes of the maps: WM_COMMAND with BN_CLICKED, CBN_SELCHANGE or
	// LBN_SELCHANGE (1), CBN_DBLCLK or LBN_DBLCLK (2), CBN_EDITCHANGE (5), EN_CHANGE (768); WM_NOTIFY
	// with LVN_ITEMCHANGED (-101) and NM_DBLCLK (-3).
	private const uint WM_COMMAND = 273u;

	/// <summary>
	/// Each value here is the first of the four values that make up one map entry in the getters
	/// below.
	/// </summary>
	private const uint WM_NOTIFY = 78u;

	private const uint WM_CREATE = 1u;

	private const uint WM_DESTROY = 2u;

	/// <summary>
	/// Each map pointer is null until its getter first runs, and is reused after that. Because the
	/// pointer is static, all instances of a dialog type share the same map.
	/// </summary>
	private unsafe static AFX_MSGMAP* cdArchiveNewDlgMap;

	private unsafe static AFX_MSGMAP* exportPage3Map;

	private unsafe static AFX_MSGMAP* exportPage4Map;

	private unsafe static AFX_MSGMAP* exportPage5Map;

	private unsafe static AFX_MSGMAP* optDatabaseMap;

	private unsafe static AFX_MSGMAP* cdArchivPageMap;

	private unsafe static AFX_MSGMAP* playPageMap;

	private unsafe static AFX_MSGMAP* htmlExportDlgMap;

	private unsafe static AFX_MSGMAP* proxyDlgMap;

	private unsafe static AFX_MSGMAP* plugInsPageMap;

	private unsafe static AFX_MSGMAP* soundsPageMap;

	private unsafe static AFX_MSGMAP* optSymbolMap;

	private unsafe static AFX_MSGMAP* optionsSheetMap;

	private unsafe static AFX_MSGMAP* exportSheetMap;

	/// <summary>
	/// Each offset is where an embedded control object starts inside the structure at p. The
	/// offsets must be the ones the page's DoDataExchange passes to DDX_Control, or a control would
	/// be bound to memory that was never constructed. For the offsets 172, 288 and 404 the controls
	/// start 116 bytes apart.
	/// </summary>
	internal unsafe static void ConstructControls(void* p, params int[] offsets)
	{
		foreach (int offset in offsets)
		{
			WndConstruct((CWnd*)((byte*)p + offset));
		}
	}

	/// <summary>
	/// A string member must be constructed before AssignString or DDX_Text uses it. That is why
	/// OptDatabaseConstruct calls this ahead of its Settings copies.
	/// </summary>
	internal unsafe static void ConstructStrings(void* p, params int[] offsets)
	{
		foreach (int offset in offsets)
		{
			StringConstruct((CStringT*)((byte*)p + offset));
		}
	}

	/// <summary>
	/// A null value is stored as an empty string. The pinned pointer is valid only inside the fixed
	/// block, that is, only for the StringAssign call.
	/// </summary>
	internal unsafe static void AssignString(CStringT* s, string value)
	{
		fixed (char* text = value ?? "")
		{
			StringAssign(s, text);
		}
	}

	/// <summary>
	/// The three controls at 172, 288 and 404 are the members HitExportTextPage2DoDataExchange
	/// binds. HitExportTextPage2CreateObject allocates 520 bytes, which ends where the last control
	/// ends (404 + 116).
	/// </summary>
	internal unsafe static CHitExportTextPage2* HitExportTextPage2Construct(CHitExportTextPage2* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 172, 288, 404);
		return p;
	}

	/// <summary>
	/// There are eight controls from 172 to 984, 116 bytes apart. HitExportTextPage3DoDataExchange
	/// binds these offsets, and HitExportTextPage3UpdateButtons passes them by role.
	/// </summary>
	internal unsafe static CHitExportTextPage3* HitExportTextPage3Construct(CHitExportTextPage3* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 172, 288, 404, 520, 636, 752, 868, 984);
		return p;
	}

	/// <summary>
	/// The offsets are the same as on page 3. HitExportTextPage4DoDataExchange binds the IDs to
	/// them in a different order, so a button such as add is at 404 here and at 520 on page 3.
	/// </summary>
	internal unsafe static CHitExportTextPage4* HitExportTextPage4Construct(CHitExportTextPage4* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 172, 288, 404, 520, 636, 752, 868, 984);
		return p;
	}

	/// <summary>
	/// The first control is at 180 instead of 172. The two offsets match the ones
	/// HitExportTextPage5DoDataExchange binds to 1150 and 1230.
	/// </summary>
	internal unsafe static CHitExportTextPage5* HitExportTextPage5Construct(CHitExportTextPage5* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 180, 296);
		return p;
	}

	/// <summary>
	/// The controls at 168, 284 and 400 are the ones OptCDPlayerDoDataExchange binds to IDs 1019,
	/// 1001 and 1002.
	/// </summary>
	internal unsafe static COptCDPlayer* OptCDPlayerConstruct(COptCDPlayer* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 168, 284, 400);
		return p;
	}

	/// <summary>
	/// The members written here are what the first data exchange shows in the check boxes and
	/// edits; that exchange runs from the base call in OptDatabaseOnInitDialog. OptDatabaseOnOK
	/// later reads the same offsets back into Settings. Both strings are constructed before the
	/// Settings block because AssignString needs a constructed string.
	/// </summary>
	internal unsafe static COptDatabase* OptDatabaseConstruct(COptDatabase* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 168, 284, 548, 664, 780, 896);
		ConstructStrings(p, 536, 544);
		// Each bool becomes 1 or 0 in a 32-bit member, which is the form DDX_Check reads and
		// writes.
		Settings settings = Settings.Current;
		*(int*)((byte*)p + 516) = settings.ShowOnlyUsedCodes ? 1 : 0;
		*(int*)((byte*)p + 520) = settings.AutoBackup ? 1 : 0;
		*(int*)((byte*)p + 528) = settings.AutoDateToday ? 1 : 0;
		*(int*)((byte*)p + 532) = settings.SamplerUseFixedArtist ? 1 : 0;
		AssignString((CStringT*)((byte*)p + 536), settings.SamplerFixedArtistText);
		*(int*)((byte*)p + 540) = settings.NoDuplicateArchiveNumbers ? 1 : 0;
		AssignString((CStringT*)((byte*)p + 544), settings.AutoBackupDirectory);
		*(int*)((byte*)p + 1012) = settings.AutoCompleteArtist ? 1 : 0;
		*(int*)((byte*)p + 1016) = settings.AutoCompleteCDTitle ? 1 : 0;
		*(int*)((byte*)p + 1020) = settings.AutoCompleteTrackname ? 1 : 0;
		*(int*)((byte*)p + 1024) = settings.AutoSaveCDs ? 1 : 0;
		*(int*)((byte*)p + 1028) = settings.SortArchiveNumberNumeric ? 1 : 0;
		*(int*)((byte*)p + 1032) = settings.FreeArchiveNumberSearchWithGaps ? 1 : 0;
		return p;
	}

	/// <summary>
	/// Only one combo (at 196) and one string (at 180) are embedded. The combo's selection is set
	/// in OptMiscOnInitDialog, because the combo has no window handle until the data exchange binds
	/// it.
	/// </summary>
	internal unsafe static COptMisc* OptMiscConstruct(COptMisc* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 196);
		ConstructStrings(p, 180);
		Settings settings = Settings.Current;
		*(int*)((byte*)p + 168) = settings.ShowSplashScreen ? 1 : 0;
		*(int*)((byte*)p + 172) = settings.AutoCheckNewVersion ? 1 : 0;
		*(int*)((byte*)p + 176) = settings.AutoCheckAnnouncement ? 1 : 0;
		AssignString((CStringT*)((byte*)p + 180), settings.DefaultCDCoverPath);
		*(int*)((byte*)p + 184) = settings.UseMCI ? 1 : 0;
		*(int*)((byte*)p + 188) = settings.DisableCDText ? 1 : 0;
		*(int*)((byte*)p + 192) = settings.DisableScreenSaver ? 1 : 0;
		return p;
	}

	/// <summary>
	/// The check boxes are set from ShowSymbol in OptSymbolOnInitDialog.
	/// </summary>
	internal unsafe static COptSymbol* OptSymbolConstruct(COptSymbol* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		return p;
	}

	/// <summary>
	/// The list at 168 is a grid list with its own constructor; FillList and UpdateButtons use its
	/// window handle at 200. The five controls from 1740 to 2204 are the buttons that
	/// OptionsCDArchivPageUpdateButtons enables and disables.
	/// </summary>
	internal unsafe static COptionsCDArchivPage* OptionsCDArchivPageConstruct(COptionsCDArchivPage* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		GridListConstruct((CGridListCtrl*)((byte*)p + 168), 0u);
		ConstructControls(p, 1740, 1856, 1972, 2088, 2204);
		Settings settings = Settings.Current;
		*(int*)((byte*)p + 2320) = settings.DontSearchDataCDsInCDArchive ? 1 : 0;
		*(int*)((byte*)p + 2332) = settings.AutoInsertQueue ? 1 : 0;
		*(int*)((byte*)p + 2336) = settings.AutoSearchCover ? 1 : 0;
		*(int*)((byte*)p + 2340) = settings.AutoSearchLyrics ? 1 : 0;
		return p;
	}

	/// <summary>
	/// The password text, the password check and the two party mode checks come from Settings. The
	/// check at 404 and the scrobble check at 640 also decide which controls
	/// OptionsPlayPageUpdateControls enables.
	/// </summary>
	internal unsafe static COptionsPlayPage* OptionsPlayPageConstruct(COptionsPlayPage* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 168, 284, 408, 524, 644, 760, 884, 1000);
		ConstructStrings(p, 400);
		Settings settings = Settings.Current;
		AssignString((CStringT*)((byte*)p + 400), settings.PartyModusPassword);
		*(int*)((byte*)p + 404) = settings.PartyModusEnablePassword ? 1 : 0;
		*(int*)((byte*)p + 640) = settings.ScrobbleActive ? 1 : 0;
		*(int*)((byte*)p + 876) = settings.PartyModeAllowPlayNext ? 1 : 0;
		*(int*)((byte*)p + 880) = settings.PartyModeAllowPlayLast ? 1 : 0;
		return p;
	}

	/// <summary>
	/// Two controls and five strings are set up, and none of them is filled from Settings. The
	/// strings are the DDX_Text members for IDs 1331, 1160, 1335, 1336 and 1016.
	/// </summary>
	internal unsafe static COptionsPlugInsPage* OptionsPlugInsPageConstruct(COptionsPlugInsPage* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 168, 284);
		ConstructStrings(p, 400, 404, 408, 412, 416);
		return p;
	}

	/// <summary>
	/// The combos at 168, 284, 408, 524 and 640 get their selections later, in
	/// OptionsSoundsPageOnInitDialog. Only the track info detection values come from Settings here.
	/// </summary>
	internal unsafe static COptionsSoundsPage* OptionsSoundsPageConstruct(COptionsSoundsPage* p)
	{
		PropertyPageConstruct((CPropertyPage*)p, 0u, 0u, 0u);
		ConstructControls(p, 168, 284, 408, 524, 640, 760, 884);
		ConstructStrings(p, 400, 876);
		Settings settings = Settings.Current;
		*(int*)((byte*)p + 756) = settings.DetectTrackInfoFromFilename ? 1 : 0;
		AssignString((CStringT*)((byte*)p + 876), settings.DetectTrackInfoDelimiter);
		*(int*)((byte*)p + 880) = settings.DeleteLeadingNumbers ? 1 : 0;
		return p;
	}

	/// <summary>
	/// There are four entries, each made of four values: message, notification code, control ID,
	/// and a kind value that is 1 for handlers taking only the dialog. Code 0 on 1409 and code 1 on
	/// the type combo 1322 both go to OnCheckChanged. Combo 1086 goes to OnSelChangeArchive for
	/// code 1 and to OnEditChange for code 5. The handler array must list the handlers in the same
	/// order as the groups of four.
	/// </summary>
	internal unsafe static AFX_MSGMAP* CDArchiveNewDlgGetThisMessageMap()
	{
		if (cdArchiveNewDlgMap == null)
		{
			cdArchiveNewDlgMap = BuildMessageMap(DialogGetThisMessageMap(), new uint[] { WM_COMMAND, 0u, 1409u, 1u, WM_COMMAND, 1u, 1322u, 1u, WM_COMMAND, 1u, 1086u, 1u, WM_COMMAND, 5u, 1086u, 1u }, new void*[]
			{
				(void*)(delegate*<CCDArchiveNewDlg*, void>)(&CDArchiveNewDlgOnCheckChanged),
				(void*)(delegate*<CCDArchiveNewDlg*, void>)(&CDArchiveNewDlgOnCheckChanged),
				(void*)(delegate*<CCDArchiveNewDlg*, void>)(&CDArchiveNewDlgOnSelChangeArchive),
				(void*)(delegate*<CCDArchiveNewDlg*, void>)(&CDArchiveNewDlgOnEditChange)
			});
		}
		return cdArchiveNewDlgMap;
	}

	/// <summary>
	/// Codes 1 and 2 are registered on the available list 1052 and the chosen list 1063. Selection
	/// changes only refresh the buttons, while double clicks move the clicked entry to the other
	/// list.
	/// </summary>
	internal unsafe static AFX_MSGMAP* HitExportTextPage3GetThisMessageMap()
	{
		if (exportPage3Map == null)
		{
			exportPage3Map = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 1u, 1052u, 1u, WM_COMMAND, 1u, 1063u, 1u, WM_COMMAND, 2u, 1052u, 1u, WM_COMMAND, 2u, 1063u, 1u }, new void*[]
			{
				(void*)(delegate*<CHitExportTextPage3*, void>)(&HitExportTextPage3OnSelChangeAvailable),
				(void*)(delegate*<CHitExportTextPage3*, void>)(&HitExportTextPage3OnSelChangeSelected),
				(void*)(delegate*<CHitExportTextPage3*, void>)(&HitExportTextPage3OnDblClkAvailable),
				(void*)(delegate*<CHitExportTextPage3*, void>)(&HitExportTextPage3OnDblClkSelected)
			});
		}
		return exportPage3Map;
	}

	/// <summary>
	/// The layout is the same as page 3, but with the lists 1065 (available) and 1064 (chosen).
	/// </summary>
	internal unsafe static AFX_MSGMAP* HitExportTextPage4GetThisMessageMap()
	{
		if (exportPage4Map == null)
		{
			exportPage4Map = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 1u, 1065u, 1u, WM_COMMAND, 1u, 1064u, 1u, WM_COMMAND, 2u, 1065u, 1u, WM_COMMAND, 2u, 1064u, 1u }, new void*[]
			{
				(void*)(delegate*<CHitExportTextPage4*, void>)(&HitExportTextPage4OnSelChangeAvailable),
				(void*)(delegate*<CHitExportTextPage4*, void>)(&HitExportTextPage4OnSelChangeSelected),
				(void*)(delegate*<CHitExportTextPage4*, void>)(&HitExportTextPage4OnDblClkAvailable),
				(void*)(delegate*<CHitExportTextPage4*, void>)(&HitExportTextPage4OnDblClkSelected)
			});
		}
		return exportPage4Map;
	}

	/// <summary>
	/// Both arrays are empty, so this page adds no handlers of its own to the property page base
	/// map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* HitExportTextPage5GetThisMessageMap()
	{
		if (exportPage5Map == null)
		{
			exportPage5Map = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[0], new void*[0]);
		}
		return exportPage5Map;
	}

	/// <summary>
	/// Code 0 is registered on 1254 and 1018. These are the check boxes whose members, at 532 and
	/// 520, enable the fixed artist controls and the backup directory controls.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptDatabaseGetThisMessageMap()
	{
		if (optDatabaseMap == null)
		{
			optDatabaseMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 0u, 1254u, 1u, WM_COMMAND, 0u, 1018u, 1u }, new void*[]
			{
				(void*)(delegate*<COptDatabase*, void>)(&OptDatabaseOnSamplerFixedArtist),
				(void*)(delegate*<COptDatabase*, void>)(&OptDatabaseOnAutoBackup)
			});
		}
		return optDatabaseMap;
	}

	/// <summary>
	/// The WM_NOTIFY entries use kind 2 and handlers that also take the header and result pointers:
	/// item changes (-101) and double clicks (-3) on list 1316. Code 0 on 1094 and 1095 goes to
	/// move up and move down, which are the controls at 1856 and 1740.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsCDArchivPageGetThisMessageMap()
	{
		if (cdArchivPageMap == null)
		{
			cdArchivPageMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_NOTIFY, unchecked((uint)-101), 1316u, 2u, WM_NOTIFY, unchecked((uint)-3), 1316u, 2u, WM_COMMAND, 0u, 1094u, 1u, WM_COMMAND, 0u, 1095u, 1u }, new void*[]
			{
				(void*)(delegate*<COptionsCDArchivPage*, tagNMHDR*, int*, void>)(&OptionsCDArchivPageOnItemChangedList),
				(void*)(delegate*<COptionsCDArchivPage*, tagNMHDR*, int*, void>)(&OptionsCDArchivPageOnDblClkList),
				(void*)(delegate*<COptionsCDArchivPage*, void>)(&OptionsCDArchivPageOnMoveUp),
				(void*)(delegate*<COptionsCDArchivPage*, void>)(&OptionsCDArchivPageOnMoveDown)
			});
		}
		return cdArchivPageMap;
	}

	/// <summary>
	/// Code 0 is registered on three controls: the password check 1012, the scrobble check 1001,
	/// and 1002, the control at 524 that starts authorization.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsPlayPageGetThisMessageMap()
	{
		if (playPageMap == null)
		{
			playPageMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 0u, 1012u, 1u, WM_COMMAND, 0u, 1001u, 1u, WM_COMMAND, 0u, 1002u, 1u }, new void*[]
			{
				(void*)(delegate*<COptionsPlayPage*, void>)(&OptionsPlayPageOnPartyModePassword),
				(void*)(delegate*<COptionsPlayPage*, void>)(&OptionsPlayPageOnScrobbleActive),
				(void*)(delegate*<COptionsPlayPage*, void>)(&OptionsPlayPageOnAuthorizeScrobbler)
			});
		}
		return playPageMap;
	}

	/// <summary>
	/// EN_CHANGE (768) is registered on the title edit 1487 and the file name edit 1488. Both
	/// handlers recheck whether OK may be enabled.
	/// </summary>
	internal unsafe static AFX_MSGMAP* HTMLExportDlgGetThisMessageMap()
	{
		if (htmlExportDlgMap == null)
		{
			htmlExportDlgMap = BuildMessageMap(DialogGetThisMessageMap(), new uint[] { WM_COMMAND, 768u, 1487u, 1u, WM_COMMAND, 768u, 1488u, 1u }, new void*[]
			{
				(void*)(delegate*<CHTMLExportDlg*, void>)(&HTMLExportDlgOnChangeTitle),
				(void*)(delegate*<CHTMLExportDlg*, void>)(&HTMLExportDlgOnChangeFilename)
			});
		}
		return htmlExportDlgMap;
	}

	/// <summary>
	/// Code 0 is registered on the two radio buttons 1353 and 1354, the group whose index DDX_Radio
	/// keeps at 612.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsCDArchiveProxyDlgGetThisMessageMap()
	{
		if (proxyDlgMap == null)
		{
			proxyDlgMap = BuildMessageMap(DialogGetThisMessageMap(), new uint[] { WM_COMMAND, 0u, 1353u, 1u, WM_COMMAND, 0u, 1354u, 1u }, new void*[]
			{
				(void*)(delegate*<COptionsCDArchiveProxyDlg*, void>)(&OptionsCDArchiveProxyDlgOnRadioDirect),
				(void*)(delegate*<COptionsCDArchiveProxyDlg*, void>)(&OptionsCDArchiveProxyDlgOnRadioProxy)
			});
		}
		return proxyDlgMap;
	}

	/// <summary>
	/// Combo 1334 gets a selection change entry (code 1) and a double click entry (code 2). 1333
	/// and 1016 get code 0. Edit changes (768) in 1331 pull the page data.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsPlugInsPageGetThisMessageMap()
	{
		if (plugInsPageMap == null)
		{
			plugInsPageMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 1u, 1334u, 1u, WM_COMMAND, 2u, 1334u, 1u, WM_COMMAND, 0u, 1333u, 1u, WM_COMMAND, 768u, 1331u, 1u, WM_COMMAND, 0u, 1016u, 1u }, new void*[]
			{
				(void*)(delegate*<COptionsPlugInsPage*, void>)(&OptionsPlugInsPageOnSelChange),
				(void*)(delegate*<COptionsPlugInsPage*, void>)(&OptionsPlugInsPageOnDblClk),
				(void*)(delegate*<COptionsPlugInsPage*, void>)(&OptionsPlugInsPageOnAbout),
				(void*)(delegate*<COptionsPlugInsPage*, void>)(&OptionsPlugInsPageOnUpdateData),
				(void*)(delegate*<COptionsPlugInsPage*, void>)(&OptionsPlugInsPageOnRefresh)
			});
		}
		return plugInsPageMap;
	}

	/// <summary>
	/// Code 0 is registered on the detect check box 1626 and on 1482, which configures the chosen
	/// output device.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsSoundsPageGetThisMessageMap()
	{
		if (soundsPageMap == null)
		{
			soundsPageMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_COMMAND, 0u, 1626u, 1u, WM_COMMAND, 0u, 1482u, 1u }, new void*[]
			{
				(void*)(delegate*<COptionsSoundsPage*, void>)(&OptionsSoundsPageOnDetectTrackInfo),
				(void*)(delegate*<COptionsSoundsPage*, void>)(&OptionsSoundsPageOnConfigureOutput)
			});
		}
		return soundsPageMap;
	}

	/// <summary>
	/// This getter takes the object pointer but does not use it. Its single entry has message
	/// WM_DESTROY, control ID 0 and kind 3, and sends the closing page to OptSymbolOnDestroy, where
	/// ShowSymbol is rebuilt.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptSymbolGetMessageMap(COptSymbol* p)
	{
		if (optSymbolMap == null)
		{
			optSymbolMap = BuildMessageMap(PropertyPageGetThisMessageMap(), new uint[] { WM_DESTROY, 0u, 0u, 3u }, new void*[] { (void*)(delegate*<COptSymbol*, void>)(&OptSymbolOnDestroy) });
		}
		return optSymbolMap;
	}

	/// <summary>
	/// The single WM_CREATE entry has kind 3 and goes to a handler that takes the create structure
	/// and returns an int. Unlike the page maps, this one is built on the property sheet base map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* OptionsSheetGetMessageMap(COptionsSheet* p)
	{
		if (optionsSheetMap == null)
		{
			optionsSheetMap = BuildMessageMap(PropertySheetGetThisMessageMap(), new uint[] { WM_CREATE, 0u, 0u, 3u }, new void*[] { (void*)(delegate*<COptionsSheet*, tagCREATESTRUCTW*, int>)(&OptionsSheetOnCreate) });
		}
		return optionsSheetMap;
	}

	/// <summary>
	/// This has the same shape as the options sheet map. Its OnCreate handler also posts a message
	/// to the new window.
	/// </summary>
	internal unsafe static AFX_MSGMAP* HitExportTextSheetGetMessageMap(CHitExportTextSheet* p)
	{
		if (exportSheetMap == null)
		{
			exportSheetMap = BuildMessageMap(PropertySheetGetThisMessageMap(), new uint[] { WM_CREATE, 0u, 0u, 3u }, new void*[] { (void*)(delegate*<CHitExportTextSheet*, tagCREATESTRUCTW*, int>)(&HitExportTextSheetOnCreate) });
		}
		return exportSheetMap;
	}

	/// <summary>
	/// Selects the stored spelling (combo 1460) and artist display (combo 1489) that OnOK reads back.
	/// </summary>
	internal unsafe static int OptDatabaseOnInitDialog(COptDatabase* p)
	{
		// The base call runs the data exchange that binds the combos at 780 and 896, so their
		// window handles at 812 and 928 are set only after it. Selecting before this call would
		// send messages through handles that are not yet bound.
		DialogOnInitDialog((CDialog*)p);
		// The stored values are used directly as list indices. A value of -1, or one past the end
		// of the list, leaves the combo without a selection.
		ComboSetCurSel((CComboBox*)((byte*)p + 780), Settings.Current.AdjustSpelling);
		ComboSetCurSel((CComboBox*)((byte*)p + 896), Settings.Current.ArtistDisplay);
		return 1;
	}

	/// <summary>
	/// Selects the stored time format in combo 1005, whose entries follow the enum's order.
	/// </summary>
	internal unsafe static int OptMiscOnInitDialog(COptMisc* p)
	{
		DialogOnInitDialog((CDialog*)p);
		// OptMiscOnOK reads the same index back and casts it to TimeFormat again, so the round
		// trip only holds while the list order stays the same.
		ComboSetCurSel((CComboBox*)((byte*)p + 196), (int)Settings.Current.TimeFormat);
		return 1;
	}

	/// <summary>
	/// Selects the stored devices, ID3 version and buffer size in the combos that OnOK reads back.
	/// </summary>
	internal unsafe static int OptionsSoundsPageOnInitDialog(COptionsSoundsPage* p)
	{
		DialogOnInitDialog((CDialog*)p);
		Settings settings = Settings.Current;
		// The order matches OptionsSoundsPageOnOK, which reads these five combos through their
		// handles at offset + 32: 200, 316, 440, 556 and 672.
		ComboSetCurSel((CComboBox*)((byte*)p + 168), settings.VirtualCDOutputDevice);
		ComboSetCurSel((CComboBox*)((byte*)p + 284), settings.UseID3Version);
		ComboSetCurSel((CComboBox*)((byte*)p + 408), settings.VirtualCDBufferSize);
		ComboSetCurSel((CComboBox*)((byte*)p + 524), settings.OutputDevice);
		ComboSetCurSel((CComboBox*)((byte*)p + 640), settings.OutputDevicePreListen);
		return 1;
	}

	/// <summary>
	/// Fills the archive list and sets the buttons for the empty selection, which disables them.
	/// </summary>
	internal unsafe static int OptionsCDArchivPageOnInitDialog(COptionsCDArchivPage* p)
	{
		DialogOnInitDialog((CDialog*)p);
		OptionsCDArchivPageFillList(p);
		OptionsCDArchivPageUpdateButtons(p);
		return 1;
	}

	/// <summary>
	/// Fills the archive list at 168 with one row an archive, row n being CDArchives[n].
	/// </summary>
	internal unsafe static void OptionsCDArchivPageFillList(COptionsCDArchivPage* p)
	{
		// Message 4105 is LVM_DELETEALLITEMS.
		SendMessageW(*(HWND__**)((byte*)p + 200), 4105u, 0u, 0);
		// Row i holds archive i. EditArchive, MoveUp and MoveDown all rely on this when they index
		// CDArchives with the selected row. With no archives the loop does nothing and the list
		// stays empty.
		for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
		{
			fixed (char* name = Settings.Current.CDArchives[i].ArchiveName ?? "")
			{
				// A null archive name shows as an empty row. The handle at 200 used for the delete
				// above belongs to this same list at 168.
				ListCtrlInsertItem((CListCtrl*)((byte*)p + 168), 1u, i, name, 0u, 0u, 0, 0);
			}
		}
	}

	/// <summary>
	/// Edits the selected archive in the archive dialog; OK writes its name and type back, refills
	/// the list and selects the row again.
	/// </summary>
	internal unsafe static void OptionsCDArchivPageEditArchive(COptionsCDArchivPage* p)
	{
		// The result is -1 when no row is selected, so a double click on empty space opens
		// nothing.
		int selected = GridListGetSelectedItem((CGridListCtrl*)((byte*)p + 168));
		if (selected < 0)
		{
			return;
		}
		CDArchiveConfig archive = Settings.Current.CDArchives[selected];
		// 988 bytes end right after the last control (872 + 116). The members are set up by hand
		// at the same offsets that CDArchiveNewDlgDoDataExchange binds.
		CCDArchiveNewDlg* dlg = (CCDArchiveNewDlg*)@new(988u);
		DialogConstruct((CDialog*)dlg, 0u, (CWnd*)p);
		ConstructControls(dlg, 148, 264, 380, 496, 640, 756, 872);
		ConstructStrings(dlg, 616, 636);
		AssignString((CStringT*)((byte*)dlg + 616), archive.ArchiveName);
		*(int*)((byte*)dlg + 620) = (int)archive.Type;
		// A result of 1 means OK. Any other result writes nothing back, and only the cleanup below
		// runs.
		if (DialogDoModal((CDialog*)dlg) == 1)
		{
			archive.ArchiveName = new string(StringGetText((CSimpleStringT*)((byte*)dlg + 616)));
			archive.Type = (CDArchiveType)(*(int*)((byte*)dlg + 620));
			OptionsCDArchivPageFillList(p);
			// The row has to be selected again after the refill, because FillList deletes every
			// row and with them the selection.
			ListCtrlSetItemState((CListCtrl*)((byte*)p + 168), selected, 2u, 2u);
			OptionsCDArchivPageUpdateButtons(p);
		}
		// The two strings are destroyed on both outcomes before the dialog is destructed. The raw
		// memory from @new is freed last.
		StringDestruct((CStringT*)((byte*)dlg + 636));
		StringDestruct((CStringT*)((byte*)dlg + 616));
		DialogDestruct((CDialog*)dlg);
		FreeObject(dlg);
	}

	/// <summary>
	/// The buttons of an export field page follow its two lists: add needs a selected available
	/// field, remove a selected chosen one, add all and remove all a non-empty list, up and down a
	/// chosen field that has one above or below it.
	/// </summary>
	internal unsafe static void UpdateFieldButtons(byte* p, int available, int chosen, int add, int remove, int addAll, int removeAll, int up, int down)
	{
		// Each list's window handle sits 32 bytes into its control object. LB_GETCURSEL (392)
		// returns -1 when the list has no selection.
		int availableSelected = SendMessageW(*(HWND__**)(p + available + 32), 392u, 0u, 0);
		int chosenSelected = SendMessageW(*(HWND__**)(p + chosen + 32), 392u, 0u, 0);
		int chosenCount = ListBoxGetCount((CListBox*)(p + chosen));
		WndEnableWindow((CWnd*)(p + add), (availableSelected >= 0) ? 1 : 0);
		WndEnableWindow((CWnd*)(p + remove), (chosenSelected >= 0) ? 1 : 0);
		WndEnableWindow((CWnd*)(p + addAll), (ListBoxGetCount((CListBox*)(p + available)) > 0) ? 1 : 0);
		WndEnableWindow((CWnd*)(p + removeAll), (chosenCount > 0) ? 1 : 0);
		// Example with 3 chosen fields: if index 2 is selected, up is enabled and down is
		// disabled. If index 0 is selected it is the reverse. With no selection both are off.
		WndEnableWindow((CWnd*)(p + up), (chosenSelected > 0) ? 1 : 0);
		WndEnableWindow((CWnd*)(p + down), (chosenSelected >= 0 && chosenSelected < chosenCount - 1) ? 1 : 0);
	}

	/// <summary>
	/// Moves the selected entry of one list box, with its item data, to the end of the other and
	/// selects it there (messages 392 LB_GETCURSEL, 409 LB_GETITEMDATA, 386 LB_DELETESTRING,
	/// 384 LB_ADDSTRING, 410 LB_SETITEMDATA, 390 LB_SETCURSEL).
	/// </summary>
	internal unsafe static void MoveListEntry(CListBox* from, CListBox* to)
	{
		int source = *(int*)((byte*)from + 32);
		int target = *(int*)((byte*)to + 32);
		int selected = SendMessageW(source, 392u, 0u, 0);
		// If the source list has no selection, nothing moves and neither list changes.
		if (selected < 0)
		{
			return;
		}
		CStringT text;
		StringConstruct(&text);
		// The text and the item data are both read before the delete, because deleting the entry
		// discards both.
		ListBoxGetText(from, selected, &text);
		int data = SendMessageW(source, 409u, (uint)selected, 0);
		SendMessageW(source, 386u, (uint)selected, 0);
		// The item data and the selection use the index LB_ADDSTRING returns, so they follow the
		// entry to wherever the target list put it.
		int index = SendMessageW(target, 384u, 0u, StringGetText((CSimpleStringT*)&text));
		SendMessageW(target, 410u, (uint)index, data);
		SendMessageW(target, 390u, (uint)index, 0);
		// The local string is destroyed on every path that gets past the selection check.
		StringDestruct(&text);
	}

	/// <summary>
	/// Page 3: available fields in 1052 (868), chosen in 1063 (984); add 1056, remove 1057, add
	/// all 1058, remove all 1060, up 1100, down 1101.
	/// </summary>
	internal unsafe static void HitExportTextPage3UpdateButtons(CHitExportTextPage3* p)
	{
		// The arguments are offsets in role order: available list, chosen list, add, remove, add
		// all, remove all, up, down.
		UpdateFieldButtons((byte*)p, 868, 984, 520, 288, 636, 172, 752, 404);
	}

	/// <summary>
	/// Page 4: available fields in 1065 (868), chosen in 1064 (984), the same button ids.
	/// </summary>
	internal unsafe static void HitExportTextPage4UpdateButtons(CHitExportTextPage4* p)
	{
		// The roles sit at different offsets than on page 3 because
		// HitExportTextPage4DoDataExchange binds the IDs in another order. For example, add (1056)
		// is at 404 here and at 520 on page 3.
		UpdateFieldButtons((byte*)p, 868, 984, 404, 288, 520, 172, 636, 752);
	}

	internal unsafe static void HitExportTextPage3AddField(CHitExportTextPage3* p)
	{
		// Add moves the entry from the available list (868) to the chosen list (984). Afterwards
		// the moved entry is selected in the chosen list and the available list has no selection,
		// so the buttons are recomputed straight away.
		MoveListEntry((CListBox*)((byte*)p + 868), (CListBox*)((byte*)p + 984));
		HitExportTextPage3UpdateButtons(p);
	}

	internal unsafe static void HitExportTextPage3RemoveField(CHitExportTextPage3* p)
	{
		// Remove is the reverse move, from chosen to available. The entry lands selected in the
		// available list.
		MoveListEntry((CListBox*)((byte*)p + 984), (CListBox*)((byte*)p + 868));
		HitExportTextPage3UpdateButtons(p);
	}

	internal unsafe static void HitExportTextPage4AddField(CHitExportTextPage4* p)
	{
		MoveListEntry((CListBox*)((byte*)p + 868), (CListBox*)((byte*)p + 984));
		HitExportTextPage4UpdateButtons(p);
	}

	internal unsafe static void HitExportTextPage4RemoveField(CHitExportTextPage4* p)
	{
		MoveListEntry((CListBox*)((byte*)p + 984), (CListBox*)((byte*)p + 868));
		HitExportTextPage4UpdateButtons(p);
	}

	/// <summary>
	/// Configures the output device chosen in the output combo (1480, handle at 556).
	/// </summary>
	internal unsafe static void OptionsSoundsPageConfigureOutput(COptionsSoundsPage* p)
	{
		// 556 is the handle of the combo at 524, which is bound to ID 1480. CB_GETCURSEL returns
		// -1 when no device is chosen, and in that case nothing is configured.
		int device = SendMessageW(*(HWND__**)((byte*)p + 556), 327u, 0u, 0);
		if (device >= 0)
		{
			ConfigureOutputDevice((CWnd*)p, device);
		}
	}
}
