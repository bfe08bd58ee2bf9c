/*
 * Each native routine is declared as a static extern that binds by entry-point name to the library
 * "mfc", and Module1 code calls it directly. The calling convention tells the kinds apart:
 * ThisCall imports take the native object pointer as p0, StdCall imports are Win32 and OLE calls,
 * and Cdecl imports are C runtime calls. SetLastError on every import lets
 * Marshal.GetLastWin32Error read the failure code after a call. Raw char and struct pointers are
 * passed as they are, without marshalling, so callers must keep the buffers fixed until the call
 * returns. GDI objects created through these imports belong to the caller, and Global memory must
 * go through alloc, lock, unlock and free in that order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

/// <summary>
/// The MFC, ATL, Win32 and C runtime functions that the drawing, text and helper half calls and the
/// option pages half does not declare.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Overwrites one character of the existing string in place; p1 is a zero-based index that must
    /// lie inside the current length, and p2 crosses as a two-byte UTF-16 unit.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringSetAt", SetLastError = true)]
    internal unsafe static extern void StringSetAt(CSimpleStringT* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

    /// <summary>
    /// Removes p2 characters starting at index p1 and returns the resulting length, so deleting 2
    /// characters at index 1 of a 5-character string returns 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringDelete", SetLastError = true)]
    internal unsafe static extern int StringDelete(CStringT* p0, int p1, int p2);

    /// <summary>
    /// p1 must point to a fixed, null-terminated UTF-16 buffer, because it is handed to native code
    /// without any marshalling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringCompare", SetLastError = true)]
    internal unsafe static extern int StringCompare(CStringT* p0, char* p1);

    /// <summary>
    /// p1 is the new element count and p2 the grow-by step for later growth.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringArraySetSize", SetLastError = true)]
    internal unsafe static extern void StringArraySetSize(CStringArray* p0, int p1, int p2);

    /// <summary>
    /// Stores the string at index p1, enlarging the array first when p1 is at or past its end.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "StringArraySetAtGrow", SetLastError = true)]
    internal unsafe static extern void StringArraySetAtGrow(CStringArray* p0, int p1, CStringT* p2);

    /// <summary>
    /// Resizes the unsigned-int array the same way as StringArraySetSize: p1 is the count and p2
    /// the grow-by step.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "UIntArraySetSize", SetLastError = true)]
    internal unsafe static extern void UIntArraySetSize(CUIntArray* p0, int p1, int p2);

    /// <summary>
    /// p1 holds the style bits to clear and p2 the bits to set; a nonzero p3 holds SetWindowPos
    /// flags so the frame is refreshed, and the result is nonzero when the style changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndModifyStyle", SetLastError = true)]
    internal unsafe static extern int WndModifyStyle(CWnd* p0, uint p1, uint p2, uint p3);

    /// <summary>
    /// Calls the base-class hook, so an override can run its own setup around it before the window
    /// is subclassed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndPreSubclassWindow", SetLastError = true)]
    internal unsafe static extern void WndPreSubclassWindow(CWnd* p0);

    /// <summary>
    /// Returns the state of button p1: 1 when checked, 0 when clear, and 2 when indeterminate for
    /// three-state buttons.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndIsDlgButtonChecked", SetLastError = true)]
    internal unsafe static extern uint WndIsDlgButtonChecked(CWnd* p0, int p1);

    /// <summary>
    /// Forwards a command to the base handler; p1 carries the command id in its low word and the
    /// notification code in its high word, p2 the control handle; nonzero means it was handled.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WndOnCommand", SetLastError = true)]
    internal unsafe static extern int WndOnCommand(CWnd* p0, uint p1, int p2);

    /// <summary>
    /// Closes a modal dialog; p1 becomes the value that the modal call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "DialogEndDialog", SetLastError = true)]
    internal unsafe static extern void DialogEndDialog(CDialog* p0, int p1);

    /// <summary>
    /// Wraps a raw GDI handle in a framework object; the caller does not delete that object and
    /// should not keep it past the current message.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GdiObjectFromHandle", SetLastError = true)]
    internal unsafe static extern CGdiObject* GdiObjectFromHandle(void* p0);

    /// <summary>
    /// Selects object p1 into device context p0 and returns the object it replaced, which the
    /// caller selects back afterwards to restore the context.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DCSelectGdiObject", SetLastError = true)]
    internal unsafe static extern CGdiObject* DCSelectGdiObject(int p0, void* p1);

    /// <summary>
    /// Writes the automation date to p1 as days in the whole part and the time of day as the
    /// fraction, so noon adds 0.5; a zero result means the conversion failed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "ConvertSystemTimeToVariantTime", SetLastError = true)]
    internal unsafe static extern int ConvertSystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

    /// <summary>
    /// Returns the runtime-class descriptor used for kind-of checks against the extended
    /// application class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "WinAppExRuntimeClass", SetLastError = true)]
    internal unsafe static extern CRuntimeClass* WinAppExRuntimeClass();

    /// <summary>
    /// Runs the base application initialisation; a zero result means start-up should not continue.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.ThisCall, EntryPoint = "WinAppExInitInstance", SetLastError = true)]
    internal unsafe static extern int WinAppExInitInstance(CWinAppEx* p0);

    /// <summary>
    /// C strrchr: returns a pointer to the last byte equal to p1 in the null-terminated narrow
    /// string p0, or null when there is none; searching for 0 returns the terminator.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strrchr", SetLastError = true)]
    internal unsafe static extern sbyte* FindLastCharacter(sbyte* p0, int p1);

    /// <summary>
    /// Searches the null-terminated wide string p0 for the two-byte character p1 and returns a
    /// pointer into that same buffer, so the buffer must stay fixed while the pointer is used.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FindWideCharacter", SetLastError = true)]
    internal unsafe static extern char* FindWideCharacter(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// Returns the current calendar time as a 64-bit count of seconds and also stores it through p0
    /// when p0 is not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "_time64", SetLastError = true)]
    internal unsafe static extern long _time64(long* p0);

    /// <summary>
    /// Returns a pseudo-random value from 0 to RAND_MAX; the sequence repeats unless the generator
    /// is seeded.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "rand", SetLastError = true)]
    internal unsafe static extern int rand();

    /// <summary>
    /// p0 must be EOF or a value that fits in an unsigned char; a nonzero result means a letter or
    /// digit, for example for 'a' or '7'.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.Cdecl, EntryPoint = "isalnum", SetLastError = true)]
    internal unsafe static extern int isalnum(int p0);

    /// <summary>
    /// p0 is typed as ushort, so only integer resource ids fit here, not resource names; the result
    /// is the module that holds that resource.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "AfxFindResourceHandle", SetLastError = true)]
    internal unsafe static extern HINSTANCE__* AfxFindResourceHandle(ushort p0, int p1);

    /// <summary>
    /// p1 likewise takes only an integer resource id; with a null p0 it loads a predefined system
    /// cursor, which is shared and is never destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "LoadCursorW", SetLastError = true)]
    internal unsafe static extern HICON__* LoadCursorW(HINSTANCE__* p0, ushort p1);

    /// <summary>
    /// Sends the message synchronously: it returns only after the target window procedure has
    /// handled it, and it passes on that procedure's result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageW", SetLastError = true)]
    internal unsafe static extern int SendMessageW(int p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Overload for messages whose lParam is a text buffer; the same entry point is used, and the
    /// buffer must stay fixed for the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "SendMessageW", SetLastError = true)]
    internal unsafe static extern int SendMessageW(int p0, uint p1, uint p2, char* p3);

    /// <summary>
    /// Returns the cursor that was active before; passing 0 hides the cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetCursor", SetLastError = true)]
    internal unsafe static extern HICON__* SetCursor(int p0);

    /// <summary>
    /// Fills p2 with up to p1 bytes describing GDI object p0 and returns the bytes written; with a
    /// null p2 it returns the size needed, and 0 means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetObjectW", SetLastError = true)]
    internal unsafe static extern int GetObjectW(int p0, int p1, void* p2);

    /// <summary>
    /// The returned font belongs to the caller and must be deleted once no device context has it
    /// selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFontIndirectW", SetLastError = true)]
    internal unsafe static extern HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

    /// <summary>
    /// p0 is a COLORREF laid out as 0x00BBGGRR, so pure red is 0x000000FF and pure blue 0x00FF0000.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateSolidBrush", SetLastError = true)]
    internal unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

    /// <summary>
    /// Takes the pen style, the width in logical units, and a COLORREF; like the other Create
    /// calls, the pen belongs to the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePen", SetLastError = true)]
    internal unsafe static extern HPEN__* CreatePen(int p0, int p1, uint p2);

    /// <summary>
    /// The LOGPALETTE must carry palVersion 0x300 and, right after the header, as many entries as
    /// palNumEntries states.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreatePalette", SetLastError = true)]
    internal unsafe static extern HPALETTE__* CreatePalette(tagLOGPALETTE* p0);

    /// <summary>
    /// Maps the palette selected in DC p0 onto the system palette, so the palette has to be
    /// selected first; the result is the number of entries that changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "RealizePalette", SetLastError = true)]
    internal unsafe static extern uint RealizePalette(int p0);

    /// <summary>
    /// A null p1 marks the whole client area; nonzero p2 also erases the background; painting
    /// happens at the next WM_PAINT and not during this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "InvalidateRect", SetLastError = true)]
    internal unsafe static extern int InvalidateRect(int p0, tagRECT* p1, int p2);

    /// <summary>
    /// p1 must be the id that was given to SetTimer for the same window p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "KillTimer", SetLastError = true)]
    internal unsafe static extern int KillTimer(int p0, uint p1);

    /// <summary>
    /// Reports the metrics of the font currently selected in the DC, so select the font before
    /// calling.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTextMetricsW", SetLastError = true)]
    internal unsafe static extern int GetTextMetricsW(HDC__* p0, tagTEXTMETRICW* p1);

    /// <summary>
    /// Same entry point as the overload above, taking the DC as an int handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTextMetricsW", SetLastError = true)]
    internal unsafe static extern int GetTextMetricsW(int p0, tagTEXTMETRICW* p1);

    /// <summary>
    /// Copies the source rectangle (p6..p9) from p5 into the destination rectangle (p1..p4) of p0
    /// using raster op p10; copying 16x16 into 32x32 doubles each pixel, and SRCCOPY is 0x00CC0020.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "StretchBlt", SetLastError = true)]
    internal unsafe static extern int StretchBlt(int p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, uint p10);

    /// <summary>
    /// Converts p2 points in place from device to logical coordinates using the DC's current
    /// mapping mode and origins.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DPtoLP", SetLastError = true)]
    internal unsafe static extern int DPtoLP(int p0, tagPOINT* p1, int p2);

    /// <summary>
    /// A result of 1 (MM_TEXT) means one logical unit equals one device pixel, with y growing
    /// downward.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetMapMode", SetLastError = true)]
    internal unsafe static extern int GetMapMode(int p0);

    /// <summary>
    /// p1 holds p2 vertices and p3 points to p4 rectangle or triangle index records; p5 selects
    /// horizontal (0), vertical (1) or triangle (2) fill, and vertex channels are 16-bit, so 8-bit
    /// 0xFF becomes 0xFF00.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GradientFill", SetLastError = true)]
    internal unsafe static extern int GradientFill(int p0, _TRIVERTEX* p1, uint p2, void* p3, uint p4, uint p5);

    /// <summary>
    /// Shows a modal box owned by p0 and returns the id of the button pressed; p3 combines the
    /// button and icon flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "MessageBoxW", SetLastError = true)]
    internal unsafe static extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    /// <summary>
    /// The reverse of ConvertSystemTimeToVariantTime: it returns zero when p0 lies outside the
    /// range it can represent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "VariantTimeToSystemTime", SetLastError = true)]
    internal unsafe static extern int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

    /// <summary>
    /// Frees a BSTR passed as an int handle; once freed, the string must not be used again.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "SysFreeString", SetLastError = true)]
    internal unsafe static extern void SysFreeString(int p0);

    /// <summary>
    /// p3 must hold at least MAX_PATH (260) characters and only the first three characters of p1
    /// are used; with p2 = 0 it creates an empty file and returns the number it chose.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetTempFileNameW", SetLastError = true)]
    internal unsafe static extern uint GetTempFileNameW(char* p0, char* p1, uint p2, char* p3);

    /// <summary>
    /// Creates only the last path component, so parent folders must already exist; when it fails,
    /// the last error tells why, for example ERROR_ALREADY_EXISTS (183).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateDirectoryW", SetLastError = true)]
    internal unsafe static extern int CreateDirectoryW(char* p0, _SECURITY_ATTRIBUTES* p1);

    /// <summary>
    /// Returns a handle and not an address when the moveable flag is set; GlobalLock turns the
    /// handle into a usable pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GlobalAlloc", SetLastError = true)]
    internal unsafe static extern void* GlobalAlloc(uint p0, uint p1);

    /// <summary>
    /// Increments the lock count and returns the block's address, which stays valid until the
    /// matching GlobalUnlock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GlobalLock", SetLastError = true)]
    internal unsafe static extern void* GlobalLock(void* p0);

    /// <summary>
    /// Returns zero once the lock count reaches zero; the last error tells that case apart from a
    /// failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GlobalUnlock", SetLastError = true)]
    internal unsafe static extern int GlobalUnlock(void* p0);

    /// <summary>
    /// Returns null on success and the same handle on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "GlobalFree", SetLastError = true)]
    internal unsafe static extern void* GlobalFree(void* p0);

    /// <summary>
    /// p0 names the sound, p1 is a module handle used only for resource sounds, and p2 holds the
    /// flags; with an asynchronous flag the call returns at once, and a null p0 stops the current
    /// sound.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "PlaySoundW", SetLastError = true)]
    internal unsafe static extern int PlaySoundW(char* p0, int p1, uint p2);
}
