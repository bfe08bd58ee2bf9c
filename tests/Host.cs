using System;
using System.Runtime.InteropServices;

/// <summary>
/// The host's part, through the MFC stand-in: what the user and the window system do.
/// </summary>
internal static unsafe class Host
{
    public delegate void ModalHost(void* dialog);

    [DllImport("mfc")] public static extern int GetDlgItem(int dialog, int id);
    [DllImport("mfc")] public static extern int CheckDlgButton(int dialog, int id, uint check);
    [DllImport("mfc")] public static extern uint IsDlgButtonChecked(int dialog, int id);
    [DllImport("mfc")] public static extern int IsWindowEnabled(int window);
    [DllImport("mfc")] public static extern int IsWindowVisible(int window);
    [DllImport("mfc", CharSet = CharSet.Unicode)] public static extern int SetWindowTextW(int window, string text);
    [DllImport("mfc")] public static extern int GetWindowTextW(int window, char* buffer, int size);
    [DllImport("mfc", CharSet = CharSet.Unicode)] public static extern int SendMessageW(int window, uint message, IntPtr wParam, string lParam);
    [DllImport("mfc")] public static extern int PeekMessageW(long* msg, int window, uint first, uint last, uint remove);
    [DllImport("mfc")] public static extern uint GetPaletteEntries(int palette, uint start, uint count, uint* entries);
    [DllImport("mfc")] public static extern void HostSetModal(int result, ModalHost host);
    [DllImport("mfc")] public static extern char* LastPlayedSound(out uint flags);

    public static int Window(void* wnd) => *(int*)((byte*)wnd + 32);

    public static int Control(void* dialog, int id) => GetDlgItem(Window(dialog), id);

    public static bool Enabled(void* dialog, int id) => IsWindowEnabled(Control(dialog, id)) != 0;

    public static bool Checked(void* dialog, int id) => IsDlgButtonChecked(Window(dialog), id) != 0;

    public static void Check(void* dialog, int id, bool check) => CheckDlgButton(Window(dialog), id, check ? 1u : 0u);

    public static void Type(void* dialog, int id, string text) => SetWindowTextW(Control(dialog, id), text);

    public static string Text(void* dialog, int id)
    {
        char* buffer = stackalloc char[256];
        GetWindowTextW(Control(dialog, id), buffer, 256);
        return new string(buffer);
    }

    /// <summary>
    /// Adds the entries to a combo box (CB_ADDSTRING) and selects one (CB_SETCURSEL); -1 selects none.
    /// </summary>
    public static void Choose(void* dialog, int id, int selected, params string[] entries)
    {
        foreach (string entry in entries)
        {
            SendMessageW(Control(dialog, id), 323u, IntPtr.Zero, entry);
        }
        SendMessageW(Control(dialog, id), 334u, (IntPtr)selected, null);
    }

    /// <summary>
    /// A data exchange of the dialog: save takes the controls into the members, else the members go
    /// into the controls.
    /// </summary>
    public static CDataExchange Exchange(void* dialog, bool save) => new CDataExchange { m_bSaveAndValidate = save ? 1 : 0, m_pDlgWnd = (CWnd*)dialog };

    public static string String(void* s) => new string(Module1.StringGetText((ATL.CSimpleStringT*)s));

    public static ATL.CStringT* NewString(string text)
    {
        ATL.CStringT* s = Module1.StringConstruct((ATL.CStringT*)Module1.AllocateMemory(4u));
        Module1.AssignString(s, text);
        return s;
    }
}

internal static unsafe class Maps
{
    /// <summary>
    /// Routes a WM_COMMAND notification of a control through the class's message map to its handler,
    /// as MFC does; the stand-in's base class maps handle nothing.
    /// </summary>
    public static void Command(AFX_MSGMAP* map, void* target, uint code, uint id)
    {
        ((delegate*<void*, void>)Handler(map, 273u, code, id))(target);
    }

    /// <summary>
    /// The handler of a message, notification code and control id in the class's own map.
    /// </summary>
    public static void* Handler(AFX_MSGMAP* map, uint message, uint code, uint id)
    {
        for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->nSig != 0; entry++)
        {
            if (entry->nMessage == message && entry->nCode == code && entry->nID == id)
            {
                return entry->pfn;
            }
        }
        throw new InvalidOperationException("no handler for message " + message + ", notification " + code + " of control " + id);
    }
}
