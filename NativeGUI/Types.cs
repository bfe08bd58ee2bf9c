/*
 * Each native option page, dialog, control and root class gets a managed shape with no fields and
 * only a fixed byte Size. The runtime treats each one as an opaque block of that many bytes. Code
 * can then take typed pointers, use sizeof and step through memory without reaching any member.
 * All layout knowledge stays on the native side.
 */
using System.Runtime.InteropServices;

// The native classes of the option pages and dialogs, with the sizes that their objects are allocated
// with; used through pointers alone.
[StructLayout(LayoutKind.Sequential, Size = 1036)] internal struct COptDatabase { }
[StructLayout(LayoutKind.Sequential, Size = 312)] internal struct COptMisc { }
[StructLayout(LayoutKind.Sequential, Size = 200)] internal struct COptSymbol { }
[StructLayout(LayoutKind.Sequential, Size = 552)] internal struct COptCDPlayer { }
[StructLayout(LayoutKind.Sequential, Size = 2344)] internal struct COptionsCDArchivPage { }
[StructLayout(LayoutKind.Sequential, Size = 1116)] internal struct COptionsPlayPage { }
[StructLayout(LayoutKind.Sequential, Size = 1000)] internal struct COptionsSoundsPage { }
[StructLayout(LayoutKind.Sequential, Size = 420)] internal struct COptionsPlugInsPage { }
/// <summary>
/// Both property sheets, this one and CHitExportTextSheet, are declared with 256 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct COptionsSheet { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct COptionsCDArchiveFieldsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 624)] internal struct COptionsCDArchiveProxyDlg { }
[StructLayout(LayoutKind.Sequential, Size = 988)] internal struct CCDArchiveNewDlg { }
[StructLayout(LayoutKind.Sequential, Size = 300)] internal struct CHTMLExportDlg { }
[StructLayout(LayoutKind.Sequential, Size = 288)] internal struct CHitExportTextPage1 { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct CHitExportTextPage2 { }
/// <summary>
/// Pages 3 and 4 share the same 1100-byte size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1100)] internal struct CHitExportTextPage3 { }
[StructLayout(LayoutKind.Sequential, Size = 1100)] internal struct CHitExportTextPage4 { }
[StructLayout(LayoutKind.Sequential, Size = 412)] internal struct CHitExportTextPage5 { }
[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct CHitExportTextSheet { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CNativeGUIApp { }
[StructLayout(LayoutKind.Sequential, Size = 1572)] internal struct CGridListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CFieldList { }
/// <summary>
/// The three root types are 8 bytes each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ConditionRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SortFieldsRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataBaseRoot { }
/// <summary>
/// Unlike the other types, which are internal, this one is public and can be seen from outside the
/// assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 428)] public struct CUploadDownloadCDsDlg { }
