using System.Runtime.InteropServices;

// The native classes of the drawing, text and helper half, with the sizes that the code reaches;
// used through pointers alone.
namespace Bsp.Kern
{
    [StructLayout(LayoutKind.Sequential, Size = 1088)] internal struct CHitbaseWinAppBase { }
    [StructLayout(LayoutKind.Sequential, Size = 156)] internal struct CCommonCheckDlg { }
    [StructLayout(LayoutKind.Sequential, Size = 152)] internal struct CHyperlinkStatic { }
    [StructLayout(LayoutKind.Sequential, Size = 4480)] internal struct CMatrixCtrl { }
    [StructLayout(LayoutKind.Sequential, Size = 104)] internal struct CMD5 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CFFT { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct CMisc { }
}
