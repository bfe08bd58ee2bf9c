// Stand-in declarations of the MFC, ATL and Win32 types that the native GUI library uses. They are
// 32-bit MFC layouts that the code reads at fixed offsets; only their sizes are declared, and they
// are used through pointers alone. The stand-in library (mfc.c) works on the same layouts.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CCmdTarget { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 148)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct CPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct CPropertySheet { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CStatic { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CEdit { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CListBox { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CSpinButtonCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 116)] internal struct CScrollBar { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPen { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CUIntArray { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CWinThread { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 464)] internal struct CWinAppEx { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AFX_MAINTAIN_STATE2 { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CFile { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStdioFile { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CFileException { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct CFileDialog { }
[StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct CNewFileDialog { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CSize { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct tagLOGFONTW { }
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct tagTEXTMETRICW { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct tagBITMAPINFO { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagLOGPALETTE { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _TRIVERTEX { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _SYSTEMTIME { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagNMHDR { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct tagOFNW { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HDC__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HFONT__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HINSTANCE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HKEY__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HPALETTE__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HBRUSH__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct HPEN__ { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IShellLinkW { }

/// <summary>
/// Direction and dialog of a data exchange; the stand-in sets m_bFailed where MFC would throw.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct CDataExchange
{
    /// <summary>
    /// MFC's CDataExchange also keeps the id of the last control and whether that control was an
    /// edit control; this stub has neither field.
    /// </summary>
    public int m_bSaveAndValidate;
    public CWnd* m_pDlgWnd;
    public int m_bFailed;
}

/// <summary>
/// A message map: the base class map and the entries, ended by an entry of zeros.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct AFX_MSGMAP
{
    public AFX_MSGMAP* pBaseMap;
    public AFX_MSGMAP_ENTRY* lpEntries;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct AFX_MSGMAP_ENTRY
{
    public uint nMessage;
    public uint nCode;
    public uint nID;
    public uint nLastID;
    public nuint nSig;
    public void* pfn;
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IAtlStringMgr { }
    /// <summary>
    /// CComBSTR and CComPtr each hold a single pointer, which is four bytes in 32-bit ATL; these
    /// stubs declare eight.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CComBSTR { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ff { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CComPtr<T> { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _NoAddRefReleaseOnCComPtr<T> { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fj { }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct COleDateTime
    {
        public enum DateTimeStatus
        {
            error = -1,
            valid = 0,
            invalid = 1,
            @null = 2
        }
    }
}
