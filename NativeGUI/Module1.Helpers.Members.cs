using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using Bsp.Kern;

/// <summary>
/// The constructors, destructors, message maps and helpers that the drawing, text and helper half
/// calls.
/// </summary>
internal partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "WndGetThisMessageMap", SetLastError = true)]
    internal unsafe static extern AFX_MSGMAP* WndGetThisMessageMap();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "StaticGetThisMessageMap", SetLastError = true)]
    internal unsafe static extern AFX_MSGMAP* StaticGetThisMessageMap();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "DialogGetThisMessageMap", SetLastError = true)]
    internal unsafe static extern AFX_MSGMAP* DialogGetThisMessageMap();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("mfc", CallingConvention = CallingConvention.StdCall, EntryPoint = "WinAppExGetThisMessageMap", SetLastError = true)]
    internal unsafe static extern AFX_MSGMAP* WinAppExGetThisMessageMap();

    private unsafe static AFX_MSGMAP* winAppBaseMap;

    private unsafe static AFX_MSGMAP* checkDlgMap;

    private unsafe static AFX_MSGMAP* hyperlinkMap;

    private unsafe static AFX_MSGMAP* matrixMap;

    /// <summary>
    /// Builds a message map in native memory. entries holds four numbers an entry (message,
    /// notification code, control id, signature) for the handler of the same index. Signature 1 is
    /// a command or notification handler taking only the object, 2 a WM_NOTIFY handler taking the
    /// object, the NMHDR and the result, 3 a window message handler with that message's
    /// arguments. The zeroed entry after the last one ends the map.
    /// </summary>
    internal unsafe static AFX_MSGMAP* BuildMessageMap(AFX_MSGMAP* baseMap, uint[] entries, void*[] handlers)
    {
        AFX_MSGMAP_ENTRY* lpEntries = (AFX_MSGMAP_ENTRY*)@new((uint)((handlers.Length + 1) * sizeof(AFX_MSGMAP_ENTRY)));
        for (int i = 0; i < handlers.Length; i++)
        {
            lpEntries[i].nMessage = entries[i * 4];
            lpEntries[i].nCode = entries[i * 4 + 1];
            lpEntries[i].nID = entries[i * 4 + 2];
            lpEntries[i].nLastID = entries[i * 4 + 2];
            lpEntries[i].nSig = entries[i * 4 + 3];
            lpEntries[i].pfn = handlers[i];
        }
        AFX_MSGMAP* map = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
        map->pBaseMap = baseMap;
        map->lpEntries = lpEntries;
        return map;
    }

    /// <summary>
    /// Constructs the application base: its CWinAppEx base, which makes it the module's
    /// application, and the sound names at 464 to 508 that PlaySoundEvent reads.
    /// </summary>
    internal unsafe static CHitbaseWinAppBase* ConstructWinAppBase(CHitbaseWinAppBase* a)
    {
        WinAppConstruct((CWinApp*)a, null);
        for (int offset = 464; offset <= 508; offset += 4)
        {
            StringConstruct((CStringT*)((IntPtr)a + offset));
        }
        return a;
    }

    internal unsafe static void DestructWinAppBase(CHitbaseWinAppBase* a)
    {
        for (int offset = 464; offset <= 508; offset += 4)
        {
            StringDestruct((CStringT*)((IntPtr)a + offset));
        }
        WinAppDestruct((CWinApp*)a);
    }

    /// <summary>
    /// Frees the block of an application base whose construction failed.
    /// </summary>
    internal unsafe static void FreeWinAppBase(void* a)
    {
        delete(a);
    }

    internal unsafe static AFX_MSGMAP* GetWinAppThisMessageMap()
    {
        if (winAppBaseMap == null)
        {
            winAppBaseMap = BuildMessageMap(WinAppExGetThisMessageMap(), new uint[0], new void*[0]);
        }
        return winAppBaseMap;
    }

    /// <summary>
    /// The check dialog takes its commands in OnCheckDlgCommand, so its map adds no entry.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetCheckDlgThisMessageMap()
    {
        if (checkDlgMap == null)
        {
            checkDlgMap = BuildMessageMap(DialogGetThisMessageMap(), new uint[0], new void*[0]);
        }
        return checkDlgMap;
    }

    internal unsafe static void DestructHyperlinkStatic(CHyperlinkStatic* a)
    {
        GdiObjectDeleteObject((CGdiObject*)((IntPtr)a + 124));
        StringDestruct((CStringT*)((IntPtr)a + 116));
        StaticDestruct((CStatic*)a);
    }

    /// <summary>
    /// WM_DESTROY (2) and WM_SETCURSOR (32).
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetHyperlinkThisMessageMap()
    {
        if (hyperlinkMap == null)
        {
            hyperlinkMap = BuildMessageMap(StaticGetThisMessageMap(), new uint[] { 2u, 0u, 0u, 3u, 32u, 0u, 0u, 3u }, new void*[]
            {
                (void*)(delegate*<CHyperlinkStatic*, void>)(&OnHyperlinkDestroy),
                (void*)(delegate*<CHyperlinkStatic*, uint, int, int>)(&OnHyperlinkSetCursor)
            });
        }
        return hyperlinkMap;
    }

    /// <summary>
    /// The matrix control's brush at 4468 and credits at 4412, then its window.
    /// </summary>
    internal unsafe static void DestructMatrixCtrl(CMatrixCtrl* a)
    {
        GdiObjectDeleteObject((CGdiObject*)((IntPtr)a + 4468));
        StringDestruct((CStringT*)((IntPtr)a + 4412));
        WndDestruct((CWnd*)a);
    }

    internal unsafe static AFX_MSGMAP* GetMatrixThisMessageMap()
    {
        if (matrixMap == null)
        {
            matrixMap = BuildMessageMap(WndGetThisMessageMap(), new uint[0], new void*[0]);
        }
        return matrixMap;
    }

    internal unsafe static void InvalidateMatrix(CMatrixCtrl* a)
    {
        InvalidateWindowRect((CWnd*)a, null, 1);
    }

    /// <summary>
    /// The four MD5 state words, then a zero bit count and an empty buffer.
    /// </summary>
    internal unsafe static void Md5Init(CMD5* a)
    {
        uint* state = (uint*)a;
        state[0] = 0x67452301u;
        state[1] = 0xEFCDAB89u;
        state[2] = 0x98BADCFEu;
        state[3] = 0x10325476u;
        for (int i = 16; i < 88; i++)
        {
            *(byte*)((IntPtr)a + i) = 0;
        }
    }

    /// <summary>
    /// Returns 1 when the text s matches the pattern p: '?' is any one character, '*' any run,
    /// "[...]" one of a set with ranges such as a-z ("[^...]" one not in it), a backslash quotes
    /// the next character, and any other character stands for itself.
    /// </summary>
    internal unsafe static int wildmat(sbyte* s, sbyte* p)
    {
        for (; *p != 0; s++, p++)
        {
            if (*p == '*')
            {
                p++;
                return *p == 0 ? 1 : Star(s, p);
            }
            if (*s == 0)
            {
                return 0;
            }
            if (*p == '?')
            {
                continue;
            }
            if (*p == '[')
            {
                bool reverse = p[1] == '^';
                bool matched = false;
                if (reverse)
                {
                    p++;
                }
                for (p++; *p != 0 && *p != ']'; p++)
                {
                    bool range = p[1] == '-' && p[2] != 0 && p[2] != ']';
                    if (range ? *s >= *p && *s <= p[2] : *s == *p)
                    {
                        matched = true;
                    }
                    if (range)
                    {
                        p += 2;
                    }
                }
                if (*p == 0 || matched == reverse)
                {
                    return 0;
                }
                continue;
            }
            if (*p == '\\' && p[1] != 0)
            {
                p++;
            }
            if (*s != *p)
            {
                return 0;
            }
        }
        return *s == 0 ? 1 : 0;
    }

    /// <summary>
    /// Shows the string resource nID in an error message box; nType adds message box flags.
    /// </summary>
    internal unsafe static int ErrorResBox(int nType, uint nID)
    {
        CStringT message;
        StringConstruct(&message);
        StringLoad(&message, nID);
        int result = AfxMessageBox(StringGetText((CSimpleStringT*)&message), (uint)nType | 16u, nID);
        StringDestruct(&message);
        return result;
    }
}
