/* Stand-in for MFC, ATL, Win32 and the C runtime, which these machines lack. It is not MFC: it
 * keeps just enough of the host's state (memory, strings, arrays, windows and their controls, GDI
 * objects) for the native GUI library's code to run, on the 32-bit MFC layouts that code reads at
 * fixed offsets. Message routing and virtual calls are not rebuilt. A few real Win32 names
 * (GetDlgItem, CheckDlgButton, IsDlgButtonChecked, IsWindowEnabled, IsWindowVisible,
 * SetWindowTextW, GetWindowTextW, PeekMessageW, GetPaletteEntries) and two host calls (HostSetModal,
 * LastPlayedSound) let a test or an example act as the user and the window system. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <time.h>

typedef uint16_t wchar; /* UTF-16, as C# char */
#define AT(p, off, type) (*(type *)((uint8_t *)(p) + (off)))

/* ---- memory: a zero-filled arena below 2 GB, since the code reads pointers back as 4-byte ints ---- */

static uint8_t *arena, *arena_top, *arena_end;
static void *free_lists[4096]; /* freed blocks by size in 16-byte steps, reused as they are */

static void *arena_alloc(size_t n)
{
    size_t size = (n + 16 + 15) & ~(size_t)15, step = size / 16;
    uint8_t *block;
    if (!arena) {
        size_t length = (size_t)256 << 20;
#ifdef MAP_32BIT
        arena = mmap(NULL, length, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
#else
        /* no MAP_32BIT (arm64): low addresses are asked for as hints until one is given */
        for (uintptr_t hint = 0x10000000; hint + length <= 0x80000000u; hint += length) {
            arena = mmap((void *)hint, length, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS, -1, 0);
            if (arena == (void *)hint)
                break;
            if (arena != MAP_FAILED)
                munmap(arena, length);
            arena = MAP_FAILED;
        }
#endif
        if (arena == MAP_FAILED || (uintptr_t)arena + length > 0x80000000u) {
            fprintf(stderr, "mfc stand-in: no memory below 2 GB\n");
            abort();
        }
        arena_top = arena;
        arena_end = arena + length;
    }
    if (step < 4096 && free_lists[step]) {
        block = free_lists[step];
        free_lists[step] = *(void **)(block + 16);
        memset(block + 16, 0, size - 16);
    } else {
        if (arena_top + size > arena_end)
            return NULL;
        block = arena_top;
        arena_top += size;
        AT(block, 0, size_t) = size;
    }
    return block + 16;
}

static void arena_free(void *p)
{
    uint8_t *block = (uint8_t *)p - 16;
    size_t step;
    if (!p)
        return;
    step = AT(block, 0, size_t) / 16;
    if (step < 4096) {
        *(void **)p = free_lists[step];
        free_lists[step] = block;
    }
}

void *new(uint32_t n) { return arena_alloc(n); }
void delete(void *p) { arena_free(p); }

/* The exception cannot cross into managed code: it is reported and the caller's own return path runs. */
void AfxThrowInvalidArgException(void)
{
    fprintf(stderr, "mfc stand-in: invalid argument\n");
}

/* ---- strings: a CString is a 4-byte slot holding its text's address, 0 being empty ---- */

static size_t wlen(const wchar *s)
{
    size_t n = 0;
    while (s && s[n])
        n++;
    return n;
}

static wchar *str_text(const uint32_t *slot)
{
    static wchar *empty;
    if (*slot)
        return (wchar *)(uintptr_t)*slot;
    if (!empty)
        empty = arena_alloc(2);
    return empty;
}

static int str_len(const uint32_t *slot) { return *slot ? AT(str_text(slot), -4, int32_t) : 0; }

static void str_set(uint32_t *slot, const wchar *s, size_t len)
{
    uint32_t old = *slot;
    *slot = 0;
    if (len) {
        uint8_t *block = arena_alloc(4 + 2 * (len + 1));
        AT(block, 0, int32_t) = (int32_t)len;
        memcpy(block + 4, s, 2 * len);
        *slot = (uint32_t)(uintptr_t)(block + 4);
    }
    if (old)
        arena_free((uint8_t *)(uintptr_t)old - 4);
}

void *StringConstruct(uint32_t *p) { *p = 0; return p; }
void StringDestruct(uint32_t *p) { str_set(p, NULL, 0); }
void *StringAssign(uint32_t *p, const wchar *s) { str_set(p, s, wlen(s)); return p; }
wchar *StringGetText(uint32_t *p) { return str_text(p); }
int StringGetLength(uint32_t *p) { return str_len(p); }
int StringIsEmpty(uint32_t *p) { return str_len(p) == 0; }
int StringLoad(uint32_t *p, uint32_t id) { (void)p; (void)id; return 0; } /* the host's string resources are not here */

static uint32_t string_manager[4];
void *AfxGetStringManager(void) { return string_manager; }

wchar StringGetAt(uint32_t *p, int i)
{
    if (i < 0 || i > str_len(p)) { /* the terminator at the length may be read */
        AfxThrowInvalidArgException();
        return 0;
    }
    return str_text(p)[i];
}

void StringSetAt(uint32_t *p, int i, wchar c)
{
    if (i < 0 || i >= str_len(p)) {
        AfxThrowInvalidArgException();
        return;
    }
    str_text(p)[i] = c;
}

int StringDelete(uint32_t *p, int i, int count)
{
    int len = str_len(p);
    wchar *s = str_text(p);
    if (i < 0)
        i = 0;
    if (count > 0 && i < len) {
        if (count > len - i)
            count = len - i;
        memmove(s + i, s + i + count, 2 * (len - i - count + 1));
        AT(s, -4, int32_t) = len -= count;
        if (!len)
            str_set(p, NULL, 0);
    }
    return len;
}

int StringCompare(uint32_t *p, const wchar *s)
{
    const wchar *t = str_text(p);
    while (*t && *t == *s)
        t++, s++;
    return (*t > *s) - (*t < *s);
}

/* ---- CStringArray and CUIntArray: 4-byte data pointer at +4, count at +8, capacity at +12 ---- */

static void array_grow(void *a, int size, int element)
{
    int capacity = AT(a, 12, int32_t);
    if (size > capacity) {
        int wanted = size < 2 * capacity ? 2 * capacity : size;
        uint8_t *data = arena_alloc((size_t)wanted * element), *old = (uint8_t *)(uintptr_t)AT(a, 4, uint32_t);
        if (old)
            memcpy(data, old, (size_t)AT(a, 8, int32_t) * element);
        arena_free(old);
        AT(a, 4, uint32_t) = (uint32_t)(uintptr_t)data;
        AT(a, 12, int32_t) = wanted;
    }
}

void StringArraySetSize(void *a, int size, int grow_by)
{
    uint32_t *data = (uint32_t *)(uintptr_t)AT(a, 4, uint32_t);
    (void)grow_by;
    if (size < 0) {
        AfxThrowInvalidArgException();
        return;
    }
    for (int i = size; i < AT(a, 8, int32_t); i++)
        str_set(&data[i], NULL, 0);
    if (size == 0) {
        arena_free(data);
        AT(a, 4, uint32_t) = 0;
        AT(a, 12, int32_t) = 0;
    }
    array_grow(a, size, 4);
    AT(a, 8, int32_t) = size;
}

void StringArraySetAtGrow(void *a, int i, uint32_t *s)
{
    if (i < 0) {
        AfxThrowInvalidArgException();
        return;
    }
    if (i >= AT(a, 8, int32_t)) {
        array_grow(a, i + 1, 4);
        AT(a, 8, int32_t) = i + 1;
    }
    str_set((uint32_t *)(uintptr_t)AT(a, 4, uint32_t) + i, str_text(s), str_len(s));
}

void UIntArraySetSize(void *a, int size, int grow_by)
{
    (void)grow_by;
    if (size < 0) {
        AfxThrowInvalidArgException();
        return;
    }
    if (size == 0) {
        arena_free((void *)(uintptr_t)AT(a, 4, uint32_t));
        AT(a, 4, uint32_t) = 0;
        AT(a, 12, int32_t) = 0;
    }
    array_grow(a, size, 4);
    AT(a, 8, int32_t) = size;
}

void UIntArraySetAtGrow(void *a, int i, uint32_t value)
{
    if (i < 0) {
        AfxThrowInvalidArgException();
        return;
    }
    if (i >= AT(a, 8, int32_t)) {
        array_grow(a, i + 1, 4);
        AT(a, 8, int32_t) = i + 1;
    }
    ((uint32_t *)(uintptr_t)AT(a, 4, uint32_t))[i] = value;
}

/* ---- windows: handles are indexes; a CWnd holds its HWND at +32 (8 bytes) ---- */

typedef struct {
    uint32_t text;
    intptr_t data;
    uint32_t state;
} item_t;

typedef struct {
    int used, parent, id, enabled, visible, check, cursel, count, capacity, result;
    uint32_t text;
    item_t *items;
} window_t;

static window_t windows[1024];
static int window_count = 1;

static window_t *window(intptr_t h)
{
    int i = (int)h;
    return i > 0 && i < window_count && windows[i].used ? &windows[i] : NULL;
}

static int window_new(int parent, int id)
{
    window_t *w;
    if (window_count == 1024)
        return 0;
    w = &windows[window_count];
    w->used = w->enabled = w->visible = 1;
    w->parent = parent;
    w->id = id;
    w->check = -1; /* not yet a button */
    w->cursel = -1;
    return window_count++;
}

static int hwnd_of(void *wnd) { return wnd ? (int)AT(wnd, 32, uint32_t) : 0; }
static void attach(void *wnd, int h) { AT(wnd, 32, uint64_t) = (uint64_t)h; }

intptr_t GetDlgItem(intptr_t dialog, int id)
{
    for (int i = 1; i < window_count; i++)
        if (windows[i].used && windows[i].parent == (int)dialog && windows[i].id == id)
            return i;
    return window((int)dialog) ? window_new((int)dialog, id) : 0;
}

int CheckDlgButton(intptr_t dialog, int id, unsigned check)
{
    window_t *w = window(GetDlgItem(dialog, id));
    if (w)
        w->check = (int)check;
    return w != NULL;
}

unsigned IsDlgButtonChecked(intptr_t dialog, int id)
{
    window_t *w = window(GetDlgItem(dialog, id));
    return w && w->check > 0 ? (unsigned)w->check : 0;
}

int EnableWindow(intptr_t h, int enable)
{
    window_t *w = window(h);
    int was_disabled = w && !w->enabled;
    if (w)
        w->enabled = enable != 0;
    return was_disabled;
}

int IsWindowEnabled(intptr_t h) { return window(h) && window(h)->enabled; }
int IsWindowVisible(intptr_t h) { return window(h) && window(h)->visible; }

int SetWindowTextW(intptr_t h, const wchar *text)
{
    window_t *w = window(h);
    if (w)
        str_set(&w->text, text, wlen(text));
    return w != NULL;
}

int GetWindowTextW(intptr_t h, wchar *buffer, int size)
{
    window_t *w = window(h);
    int len = w ? str_len(&w->text) : 0;
    if (size <= 0)
        return 0;
    if (len > size - 1)
        len = size - 1;
    if (len)
        memcpy(buffer, str_text(&w->text), 2 * len);
    buffer[len] = 0;
    return len;
}

int WndEnableWindow(void *wnd, int enable) { return EnableWindow(hwnd_of(wnd), enable); }
unsigned WndIsDlgButtonChecked(void *wnd, int id) { return IsDlgButtonChecked(hwnd_of(wnd), id); }

void WndGetWindowText(void *wnd, uint32_t *s)
{
    window_t *w = window(hwnd_of(wnd));
    if (w)
        str_set(s, str_text(&w->text), str_len(&w->text));
    else
        str_set(s, NULL, 0);
}

/* MFC's virtual dispatch and default window procedure are not rebuilt. */
int WndUpdateData(void *wnd, int save) { (void)wnd; (void)save; return 1; }
int WndDefault(void *wnd) { return window(hwnd_of(wnd)) ? 0 : -1; }
void WndOnDestroy(void *wnd) { (void)wnd; }
int WndOnCommand(void *wnd, uint32_t wparam, int32_t lparam) { (void)wnd; (void)wparam; (void)lparam; return 0; }
void WndPreSubclassWindow(void *wnd) { (void)wnd; }
int WndModifyStyle(void *wnd, uint32_t remove, uint32_t add, uint32_t flags) { (void)remove; (void)add; (void)flags; return window(hwnd_of(wnd)) != NULL; }
void *WndConstruct(void *wnd) { attach(wnd, 0); return wnd; }
void *GridListConstruct(void *list, uint32_t columns) { (void)columns; attach(list, 0); return list; }
void *DialogConstruct(void *dialog, uint32_t id, void *parent) { (void)id; (void)parent; attach(dialog, 0); return dialog; }
void *PropertyPageConstruct(void *page, uint32_t id, uint32_t caption, uint32_t size) { (void)id; (void)caption; (void)size; attach(page, 0); return page; }
void *WinAppConstruct(void *app, const wchar *name);
void WndDestruct(void *wnd)
{
    window_t *w = window(hwnd_of(wnd));
    if (w)
        w->used = 0;
    attach(wnd, 0);
}
void StaticDestruct(void *wnd) { WndDestruct(wnd); }
void DialogDestruct(void *dialog) { WndDestruct(dialog); }
int DialogOnInitDialog(void *dialog) { (void)dialog; return 1; }
int PropertySheetOnInitDialog(void *sheet) { (void)sheet; return 1; }
void PropertyPageOnOK(void *page) { (void)page; }

int DialogCreate(void *dialog, const wchar *template_name, void *parent)
{
    int h = window_new(hwnd_of(parent), (int)(uintptr_t)template_name);
    attach(dialog, h);
    return h != 0;
}

void DialogEndDialog(void *dialog, int result)
{
    window_t *w = window(hwnd_of(dialog));
    if (w) {
        w->result = result;
        w->visible = 0;
    }
}

void DialogOnOK(void *dialog) { DialogEndDialog(dialog, 1); }

/* A modal dialog gets the window that DoModal makes, then the host's part, if it set one up, and
 * returns the host's result, else IDCANCEL. */
static int modal_result = 2;
static void (*modal_host)(void *dialog);

void HostSetModal(int result, void (*host)(void *dialog))
{
    modal_result = result;
    modal_host = host;
}

int DialogDoModal(void *dialog)
{
    int result = modal_result;
    void (*host)(void *) = modal_host;
    modal_result = 2;
    modal_host = NULL;
    DialogCreate(dialog, NULL, NULL);
    if (host)
        host(dialog);
    DialogEndDialog(dialog, result);
    return result;
}

static void show_message(const char *kind, const wchar *text)
{
    printf("%s: ", kind);
    for (; text && *text; text++)
        putchar(*text < 128 ? *text : '?');
    putchar('\n');
    fflush(stdout);
}

int AfxMessageBox(const wchar *text, uint32_t type, uint32_t help_id) { (void)type; (void)help_id; show_message("message box", text); return 1; }
int WndMessageBox(void *wnd, const wchar *text, const wchar *caption, uint32_t type) { (void)wnd; (void)caption; (void)type; show_message("message box", text); return 1; }
int MessageBoxW(intptr_t h, const wchar *text, const wchar *caption, uint32_t type) { (void)h; (void)caption; (void)type; show_message("message box", text); return 1; }

/* ---- the messages that the code sends: combo boxes, list boxes and list controls ---- */

static int item_insert(window_t *w, int i, const wchar *text)
{
    if (w->count == w->capacity) {
        item_t *items = arena_alloc(sizeof(item_t) * (w->capacity * 2 + 8));
        if (w->count)
            memcpy(items, w->items, sizeof(item_t) * w->count);
        arena_free(w->items);
        w->items = items;
        w->capacity = w->capacity * 2 + 8;
    }
    if (i < 0 || i > w->count)
        i = w->count;
    memmove(&w->items[i + 1], &w->items[i], sizeof(item_t) * (w->count - i));
    memset(&w->items[i], 0, sizeof(item_t));
    str_set(&w->items[i].text, text, wlen(text));
    w->count++;
    return i;
}

static int item_delete(window_t *w, int i)
{
    if (i < 0 || i >= w->count)
        return -1;
    str_set(&w->items[i].text, NULL, 0);
    memmove(&w->items[i], &w->items[i + 1], sizeof(item_t) * (w->count - i - 1));
    w->count--;
    if (w->cursel == i)
        w->cursel = -1;
    else if (w->cursel > i)
        w->cursel--;
    return w->count;
}

static void items_clear(window_t *w)
{
    while (w->count)
        item_delete(w, w->count - 1);
    w->cursel = -1;
}

/* Selects entry i of a list, -1 or one out of range selecting none; a combo box's edit part shows
 * the chosen entry. */
static int list_select(window_t *w, int i, int combo)
{
    w->cursel = i >= 0 && i < w->count ? i : -1;
    if (combo && w->cursel >= 0)
        str_set(&w->text, str_text(&w->items[i].text), str_len(&w->items[i].text));
    return w->cursel;
}

intptr_t SendMessageW(intptr_t h, uint32_t message, uintptr_t wparam, intptr_t lparam)
{
    window_t *w = window(h);
    int i = (int)wparam;
    if (!w)
        return 0;
    switch (message) {
    case 49: /* WM_GETFONT: no font is ever set, so the system font (0) */
        return 0;
    case 323: /* CB_ADDSTRING */
    case 384: /* LB_ADDSTRING */
        return item_insert(w, -1, (const wchar *)lparam);
    case 386: /* LB_DELETESTRING */
        return item_delete(w, i);
    case 395: /* LB_GETCOUNT */
    case 4100: /* LVM_GETITEMCOUNT */
        return w->count;
    case 327: /* CB_GETCURSEL */
    case 392: /* LB_GETCURSEL */
        return w->cursel;
    case 334: /* CB_SETCURSEL */
    case 390: /* LB_SETCURSEL */
        return list_select(w, i, message == 334);
    case 336: /* CB_GETITEMDATA */
    case 409: /* LB_GETITEMDATA */
        return i >= 0 && i < w->count ? w->items[i].data : -1;
    case 410: /* LB_SETITEMDATA */
        if (i < 0 || i >= w->count)
            return -1;
        w->items[i].data = lparam;
        return 1;
    case 4105: /* LVM_DELETEALLITEMS */
        items_clear(w);
        return 1;
    }
    return 0;
}

/* Posted messages wait in one queue until the host takes them with PeekMessageW. */
typedef struct {
    intptr_t hwnd;
    uint32_t message;
    uintptr_t wparam;
    intptr_t lparam;
} msg_t; /* MSG, up to its parameters */

static msg_t queue[64];
static int queued;

int PostMessageW(intptr_t h, uint32_t message, uint32_t wparam, int32_t lparam)
{
    if (!window(h) || queued == 64)
        return 0;
    queue[queued].hwnd = (int)h;
    queue[queued].message = message;
    queue[queued].wparam = wparam;
    queue[queued++].lparam = lparam;
    return 1;
}

int PeekMessageW(msg_t *msg, intptr_t h, uint32_t first, uint32_t last, uint32_t remove)
{
    for (int i = 0; i < queued; i++) {
        if ((h && queue[i].hwnd != (int)h) || (first | last && (queue[i].message < first || queue[i].message > last)))
            continue;
        *msg = queue[i];
        if (remove & 1)
            memmove(&queue[i], &queue[i + 1], sizeof(msg_t) * (--queued - i));
        return 1;
    }
    return 0;
}

static void item_text(void *control, int i, uint32_t *s)
{
    window_t *w = window(hwnd_of(control));
    if (w && i >= 0 && i < w->count)
        str_set(s, str_text(&w->items[i].text), str_len(&w->items[i].text));
    else
        AfxThrowInvalidArgException();
}

void ComboGetLBText(void *combo, int i, uint32_t *s) { item_text(combo, i, s); }
void ListBoxGetText(void *list, int i, uint32_t *s) { item_text(list, i, s); }

int ListCtrlInsertItem(void *list, uint32_t mask, int i, const wchar *text, uint32_t state, uint32_t state_mask, int image, intptr_t lparam)
{
    window_t *w = window(hwnd_of(list));
    (void)image;
    if (!w)
        return -1;
    i = item_insert(w, i, mask & 1 ? text : NULL);
    w->items[i].state = mask & 8 ? state & state_mask : 0;
    w->items[i].data = mask & 4 ? lparam : 0;
    return i;
}

int ListCtrlSetItemState(void *list, int i, uint32_t state, uint32_t mask)
{
    window_t *w = window(hwnd_of(list));
    if (!w || i < -1 || i >= w->count)
        return 0;
    for (int k = i < 0 ? 0 : i; k < (i < 0 ? w->count : i + 1); k++)
        w->items[k].state = (w->items[k].state & ~mask) | (state & mask);
    return 1;
}

int GridListGetSelectedItem(void *list)
{
    window_t *w = window(hwnd_of(list));
    for (int i = 0; w && i < w->count; i++)
        if (w->items[i].state & 2) /* LVIS_SELECTED */
            return i;
    return -1;
}

/* ---- data exchange: the value moves between the control of that id and the member ---- */

typedef struct {
    int32_t save;
    void *dialog;
    int32_t failed;
} exchange_t;

static window_t *exchange_control(exchange_t *dx, int id) { return window(GetDlgItem(hwnd_of(dx->dialog), id)); }

static void exchange_fail(exchange_t *dx, const char *text)
{
    printf("message box: %s\n", text);
    fflush(stdout);
    dx->failed = 1;
}

void DDX_Control(exchange_t *dx, int id, void *wnd)
{
    if (!hwnd_of(wnd))
        attach(wnd, GetDlgItem(hwnd_of(dx->dialog), id));
}

void DDX_Check(exchange_t *dx, int id, int *value)
{
    window_t *w = exchange_control(dx, id);
    if (!w)
        return;
    if (dx->save)
        *value = w->check > 0 ? w->check : 0;
    else
        w->check = *value;
}

/* A radio group is the run of buttons with the ids from the first one on, as far as they have been
 * buttons; the value is the index of the checked one, -1 for none. */
void DDX_Radio(exchange_t *dx, int id, int *value)
{
    int dialog = hwnd_of(dx->dialog), index = -1;
    for (int k = 0;; k++) {
        window_t *w = window(GetDlgItem(dialog, id + k));
        if (!w || (w->check < 0 && (dx->save || k > *value)))
            break;
        if (dx->save && w->check > 0 && index < 0)
            index = k;
        if (!dx->save)
            w->check = k == *value;
    }
    if (dx->save)
        *value = index;
}

void DDX_Text(exchange_t *dx, int id, uint32_t *s)
{
    window_t *w = exchange_control(dx, id);
    if (!w)
        return;
    if (dx->save)
        str_set(s, str_text(&w->text), str_len(&w->text));
    else
        str_set(&w->text, str_text(s), str_len(s));
}

void DDX_TextInt(exchange_t *dx, int id, int *value)
{
    window_t *w = exchange_control(dx, id);
    char buffer[16];
    if (!w)
        return;
    if (dx->save) {
        const wchar *s = str_text(&w->text);
        int sign = 1, n = 0, digits = 0;
        while (*s == ' ')
            s++;
        if (*s == '-' || *s == '+')
            sign = *s++ == '-' ? -1 : 1;
        for (; *s >= '0' && *s <= '9'; s++, digits++)
            n = n * 10 + (*s - '0');
        while (*s == ' ')
            s++;
        if (!digits || *s)
            exchange_fail(dx, "Enter an integer.");
        else
            *value = sign * n;
    } else {
        wchar text[16];
        int len = snprintf(buffer, sizeof buffer, "%d", *value);
        for (int i = 0; i < len; i++)
            text[i] = (wchar)buffer[i];
        str_set(&w->text, text, (size_t)len);
    }
}

void DDV_MinMaxInt(exchange_t *dx, int value, int min, int max)
{
    char text[64];
    if (dx->save && (value < min || value > max)) {
        snprintf(text, sizeof text, "Enter an integer between %d and %d.", min, max);
        exchange_fail(dx, text);
    }
}

void DDX_CBIndex(exchange_t *dx, int id, int *index)
{
    window_t *w = exchange_control(dx, id);
    if (!w)
        return;
    if (dx->save)
        *index = w->cursel;
    else
        list_select(w, *index, 1);
}

/* Saving takes the edit text; loading selects the first entry that starts with the string, or
 * else puts the string in the edit part. */
void DDX_CBString(exchange_t *dx, int id, uint32_t *s)
{
    window_t *w = exchange_control(dx, id);
    int len = str_len(s);
    if (!w)
        return;
    if (dx->save) {
        str_set(s, str_text(&w->text), str_len(&w->text));
        return;
    }
    for (int i = 0; len && i < w->count; i++)
        if (str_len(&w->items[i].text) >= len && !memcmp(str_text(&w->items[i].text), str_text(s), 2 * len)) {
            list_select(w, i, 1);
            return;
        }
    str_set(&w->text, str_text(s), (size_t)len);
}

/* ---- the application: the module state holds it at +4 and 0 at +8 ---- */

static uint8_t *module_state;

void *AfxGetModuleState(void)
{
    if (!module_state)
        module_state = arena_alloc(16);
    return module_state;
}

void *WinAppConstruct(void *app, const wchar *name)
{
    (void)name;
    AT(AfxGetModuleState(), 4, uint32_t) = (uint32_t)(uintptr_t)app;
    return app;
}

void WinAppDestruct(void *app)
{
    if (AT(AfxGetModuleState(), 4, uint32_t) == (uint32_t)(uintptr_t)app)
        AT(AfxGetModuleState(), 4, uint32_t) = 0;
}

int WinAppInitInstance(void *app) { (void)app; return 1; }
int WinAppExInitInstance(void *app) { (void)app; return 1; }

/* Runtime classes: the 32-bit CRuntimeClass with the class name (+0) and object size (+4). */
static void *runtime_class(void **slot, const char *name, int size)
{
    if (!*slot) {
        char *text = arena_alloc(strlen(name) + 1);
        strcpy(text, name);
        *slot = arena_alloc(24);
        AT(*slot, 0, uint32_t) = (uint32_t)(uintptr_t)text;
        AT(*slot, 4, int32_t) = size;
    }
    return *slot;
}

static void *dialog_class, *page_class, *sheet_class, *app_class;
void *DialogRuntimeClass(void) { return runtime_class(&dialog_class, "CDialog", 148); }
void *PropertyPageRuntimeClass(void) { return runtime_class(&page_class, "CPropertyPage", 168); }
void *PropertySheetRuntimeClass(void) { return runtime_class(&sheet_class, "CPropertySheet", 256); }
void *WinAppExRuntimeClass(void) { return runtime_class(&app_class, "CWinAppEx", 464); }

/* Message maps of the MFC base classes: the base map, then the entries, which are only the end
 * marker here since the stand-in's classes handle nothing themselves. */
typedef struct msgmap {
    const struct msgmap *base;
    const void *entries;
} msgmap_t;

static const uint8_t no_entries[32];
static const msgmap_t wnd_map = {NULL, no_entries}, static_map = {&wnd_map, no_entries},
                      dialog_map = {&wnd_map, no_entries}, page_map = {&dialog_map, no_entries},
                      sheet_map = {&wnd_map, no_entries}, app_map = {NULL, no_entries};
const msgmap_t *WndGetThisMessageMap(void) { return &wnd_map; }
const msgmap_t *StaticGetThisMessageMap(void) { return &static_map; }
const msgmap_t *DialogGetThisMessageMap(void) { return &dialog_map; }
const msgmap_t *PropertyPageGetThisMessageMap(void) { return &page_map; }
const msgmap_t *PropertySheetGetThisMessageMap(void) { return &sheet_map; }
const msgmap_t *WinAppExGetThisMessageMap(void) { return &app_map; }

/* ---- GDI: handles are indexes; an object keeps what it was made with ---- */

enum { GDI_FREE, GDI_BRUSH, GDI_PEN, GDI_FONT, GDI_PALETTE, GDI_CURSOR, GDI_DC };

typedef struct {
    int type;
    uint8_t data[92]; /* LOGBRUSH, LOGPEN or LOGFONTW; a palette's entries follow in `entries` */
    uint32_t *entries, count, object, selected[5];
} gdi_t;

static gdi_t gdi[1024];
static int gdi_count = 1;

static int gdi_new(int type)
{
    for (int i = 1; i < 1024; i++)
        if (gdi[i].type == GDI_FREE) {
            memset(&gdi[i], 0, sizeof(gdi_t));
            gdi[i].type = type;
            if (i >= gdi_count)
                gdi_count = i + 1;
            return i;
        }
    return 0;
}

static gdi_t *gdi_of(intptr_t h, int type)
{
    int i = (int)h;
    return i > 0 && i < gdi_count && gdi[i].type != GDI_FREE && (!type || gdi[i].type == type) ? &gdi[i] : NULL;
}

intptr_t CreateSolidBrush(uint32_t color)
{
    int h = gdi_new(GDI_BRUSH);
    AT(gdi[h].data, 4, uint32_t) = color; /* LOGBRUSH: style 0 (solid), colour, hatch */
    return h;
}

intptr_t CreatePen(int style, int width, uint32_t color)
{
    int h = gdi_new(GDI_PEN);
    AT(gdi[h].data, 0, int32_t) = style; /* LOGPEN: style, width as a point, colour */
    AT(gdi[h].data, 4, int32_t) = width;
    AT(gdi[h].data, 12, uint32_t) = color;
    return h;
}

intptr_t CreateFontIndirectW(const void *logfont)
{
    int h = logfont ? gdi_new(GDI_FONT) : 0;
    if (h)
        memcpy(gdi[h].data, logfont, 92);
    return h;
}

intptr_t CreateFontW(int height, int width, int escapement, int orientation, int weight, uint32_t italic, uint32_t underline,
                uint32_t strike_out, uint32_t charset, uint32_t out_precision, uint32_t clip_precision, uint32_t quality,
                uint32_t pitch_and_family, const wchar *face)
{
    uint8_t font[92] = {0};
    size_t len = wlen(face) < 31 ? wlen(face) : 31;
    AT(font, 0, int32_t) = height;
    AT(font, 4, int32_t) = width;
    AT(font, 8, int32_t) = escapement;
    AT(font, 12, int32_t) = orientation;
    AT(font, 16, int32_t) = weight;
    font[20] = (uint8_t)italic;
    font[21] = (uint8_t)underline;
    font[22] = (uint8_t)strike_out;
    font[23] = (uint8_t)charset;
    font[24] = (uint8_t)out_precision;
    font[25] = (uint8_t)clip_precision;
    font[26] = (uint8_t)quality;
    font[27] = (uint8_t)pitch_and_family;
    if (len)
        memcpy(font + 28, face, 2 * len);
    return CreateFontIndirectW(font);
}

intptr_t CreatePalette(const uint16_t *logpalette)
{
    int h = logpalette ? gdi_new(GDI_PALETTE) : 0;
    if (h) {
        gdi[h].count = logpalette[1];
        gdi[h].entries = arena_alloc(4 * (size_t)gdi[h].count + 4);
        memcpy(gdi[h].entries, logpalette + 2, 4 * (size_t)gdi[h].count);
    }
    return h;
}

uint32_t GetPaletteEntries(int h, uint32_t start, uint32_t count, uint32_t *entries)
{
    gdi_t *p = gdi_of(h, GDI_PALETTE);
    if (!p || start >= p->count)
        return 0;
    if (count > p->count - start)
        count = p->count - start;
    memcpy(entries, p->entries + start, 4 * (size_t)count);
    return count;
}

/* GetObjectW gives what an object was made with: LOGBRUSH 12, LOGPEN 16, LOGFONTW 92 bytes, or a
 * palette's entry count as a WORD. */
int GetObjectW(int h, int size, void *buffer)
{
    gdi_t *o = gdi_of(h, 0);
    int full;
    if (!o || o->type > GDI_PALETTE)
        return 0;
    full = o->type == GDI_BRUSH ? 12 : o->type == GDI_PEN ? 16 : o->type == GDI_FONT ? 92 : 2;
    if (!buffer)
        return full;
    if (size > full)
        size = full;
    if (o->type == GDI_PALETTE)
        memcpy(buffer, &o->count, (size_t)size);
    else
        memcpy(buffer, o->data, (size_t)size);
    return size;
}

/* A CGdiObject keeps its handle at +4. FromHandle gives one lasting object per handle. */
int GdiObjectAttach(void *object, void *h)
{
    AT(object, 4, uint32_t) = (uint32_t)(uintptr_t)h;
    return h != NULL;
}

void *GdiObjectFromHandle(int h)
{
    gdi_t *o = gdi_of(h, 0);
    if (!o)
        return NULL;
    if (!o->object) {
        o->object = (uint32_t)(uintptr_t)arena_alloc(8);
        AT((uintptr_t)o->object, 4, uint32_t) = (uint32_t)h;
    }
    return (void *)(uintptr_t)o->object;
}

int GdiObjectDeleteObject(void *object)
{
    gdi_t *o = gdi_of(AT(object, 4, uint32_t), 0);
    if (!o)
        return 0;
    if (o->object)
        AT((uintptr_t)o->object, 4, uint32_t) = 0;
    arena_free(o->entries);
    o->type = GDI_FREE;
    AT(object, 4, uint32_t) = 0;
    return 1;
}

/* Device contexts keep the selected object of each kind; the map mode is MM_TEXT, one unit a pixel. */
void *DCSelectGdiObject(int dc, void *h)
{
    gdi_t *d = gdi_of(dc, GDI_DC), *o = gdi_of((int)(uintptr_t)h, 0);
    uint32_t old;
    if (!d || !o || o->type > GDI_PALETTE)
        return NULL;
    old = d->selected[o->type];
    d->selected[o->type] = (uint32_t)(uintptr_t)h;
    return GdiObjectFromHandle((int)old);
}

int GetMapMode(int dc) { return gdi_of(dc, GDI_DC) ? 1 : 0; }
int DPtoLP(int dc, void *points, int count) { (void)points; (void)count; return gdi_of(dc, GDI_DC) != NULL; }

uint32_t RealizePalette(int dc)
{
    gdi_t *d = gdi_of(dc, GDI_DC), *p = d ? gdi_of(d->selected[GDI_PALETTE], GDI_PALETTE) : NULL;
    return p ? p->count : 0;
}

int GetTextMetricsW(int dc, int32_t *metrics)
{
    gdi_t *d = gdi_of(dc, GDI_DC), *f = d ? gdi_of(d->selected[GDI_FONT], GDI_FONT) : NULL;
    int height = f ? AT(f->data, 0, int32_t) : 16;
    if (!d)
        return 0;
    memset(metrics, 0, 57);
    metrics[0] = height < 0 ? -height : height; /* tmHeight */
    return 1;
}

int StretchBlt(int dc, int x, int y, int w, int h, int src, int xs, int ys, int ws, int hs, uint32_t rop)
{
    (void)x; (void)y; (void)w; (void)h; (void)xs; (void)ys; (void)ws; (void)hs; (void)rop;
    return gdi_of(dc, GDI_DC) && gdi_of(src, GDI_DC);
}

int GradientFill(int dc, void *vertices, uint32_t count, void *mesh, uint32_t mesh_count, uint32_t mode)
{
    (void)vertices; (void)mesh; (void)mode;
    return gdi_of(dc, GDI_DC) && count >= 2 && mesh_count >= 1;
}

int InvalidateRect(int h, void *rect, int erase) { (void)rect; (void)erase; return window(h) != NULL; }
int KillTimer(int h, uint32_t id) { (void)h; (void)id; return 0; } /* no timer is ever set here */

static int cursor;
intptr_t AfxFindResourceHandle(int id, int type) { (void)id; (void)type; return 1; }

intptr_t LoadCursorW(int instance, uintptr_t id)
{
    for (int i = 1; i < gdi_count; i++)
        if (gdi[i].type == GDI_CURSOR && gdi[i].count == (uint16_t)id)
            return i;
    int h = instance ? gdi_new(GDI_CURSOR) : 0;
    if (h)
        gdi[h].count = (uint16_t)id;
    return h;
}

intptr_t SetCursor(int h)
{
    int old = cursor;
    cursor = h;
    return old;
}

/* ---- memory blocks, files, times, sounds ---- */

void *GlobalAlloc(uint32_t flags, uint32_t size) { (void)flags; return arena_alloc(size); }
void *GlobalLock(void *h) { return h; }
int GlobalUnlock(void *h) { (void)h; return 0; }
void *GlobalFree(void *h) { arena_free(h); return NULL; }
void SysFreeString(int bstr) { if (bstr) arena_free((uint8_t *)(uintptr_t)bstr - 4); }

static void to_utf8(const wchar *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 4 < size; s++) {
        if (*s < 0x80)
            out[n++] = (char)*s;
        else if (*s < 0x800)
            out[n++] = (char)(0xC0 | *s >> 6), out[n++] = (char)(0x80 | (*s & 0x3F));
        else
            out[n++] = (char)(0xE0 | *s >> 12), out[n++] = (char)(0x80 | (*s >> 6 & 0x3F)), out[n++] = (char)(0x80 | (*s & 0x3F));
    }
    out[n] = 0;
}

int CreateDirectoryW(const wchar *path, void *security)
{
    char name[1024];
    (void)security;
    to_utf8(path, name, sizeof name);
    return mkdir(name, 0777) == 0;
}

/* path, then the prefix's first three characters, the number in hex and ".tmp". With number 0 a
 * free number is chosen and the empty file is made. */
uint32_t GetTempFileNameW(const wchar *path, const wchar *prefix, uint32_t unique, wchar *out)
{
    uint32_t number = unique ? unique : ((uint32_t)time(NULL) & 0xFFFF) | 1;
    for (int tries = 0; tries < 65535; tries++, number = (number % 0xFFFF) + 1) {
        char name[1024], hex[16];
        size_t len = wlen(path), n = len;
        FILE *f;
        memcpy(out, path, 2 * len);
        if (len && out[len - 1] != '/' && out[len - 1] != '\\')
            out[n++] = '/';
        for (size_t i = 0; i < 3 && prefix && prefix[i]; i++)
            out[n++] = prefix[i];
        snprintf(hex, sizeof hex, "%X.tmp", number);
        for (size_t i = 0; hex[i]; i++)
            out[n++] = (wchar)hex[i];
        out[n] = 0;
        if (unique)
            return unique;
        to_utf8(out, name, sizeof name);
        if ((f = fopen(name, "wx")) != NULL) {
            fclose(f);
            return number;
        }
    }
    return 0;
}

/* OLE dates count days from 1899-12-30, with the time of day as the fraction. */
static long days_from_civil(long y, long m, long d)
{
    y -= m <= 2;
    long era = (y >= 0 ? y : y - 399) / 400, yoe = y - era * 400;
    long doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1, doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;
    return era * 146097 + doe - 719468;
}

int ConvertSystemTimeToVariantTime(const uint16_t *st, double *date)
{
    if (st[1] < 1 || st[1] > 12 || st[3] < 1 || st[3] > 31 || st[4] > 23 || st[5] > 59 || st[6] > 59)
        return 0;
    long days = days_from_civil(st[0], st[1], st[3]) - days_from_civil(1899, 12, 30);
    double fraction = (st[4] * 3600 + st[5] * 60 + st[6]) / 86400.0;
    *date = days >= 0 ? days + fraction : days - fraction;
    return 1;
}

int VariantTimeToSystemTime(double date, uint16_t *st)
{
    long days = (long)date, seconds;
    double fraction = date - (double)days;
    if (date < -657434.0 || date > 2958465.999999)
        return 0;
    if (fraction < 0)
        fraction = -fraction;
    seconds = (long)(fraction * 86400.0 + 0.5);
    if (seconds == 86400) {
        seconds = 0;
        days += date < 0 ? -1 : 1;
    }
    long z = days + days_from_civil(1899, 12, 30) + 719468, era = (z >= 0 ? z : z - 146096) / 146097;
    long doe = z - era * 146097, yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
    long doy = doe - (365 * yoe + yoe / 4 - yoe / 100), mp = (5 * doy + 2) / 153;
    long month = mp + (mp < 10 ? 3 : -9);
    st[0] = (uint16_t)(yoe + era * 400 + (month <= 2));
    st[1] = (uint16_t)month;
    st[2] = (uint16_t)((z + 3) % 7 >= 0 ? (z + 3) % 7 : (z + 3) % 7 + 7); /* 1970-01-01 was a Thursday */
    st[3] = (uint16_t)(doy - (153 * mp + 2) / 5 + 1);
    st[4] = (uint16_t)(seconds / 3600);
    st[5] = (uint16_t)(seconds / 60 % 60);
    st[6] = (uint16_t)(seconds % 60);
    st[7] = 0;
    return 1;
}

int64_t _time64(int64_t *t)
{
    int64_t now = (int64_t)time(NULL);
    if (t)
        *t = now;
    return now;
}

/* wcschr on UTF-16 text: libc's works on 4-byte characters. */
wchar *FindWideCharacter(wchar *s, wchar c)
{
    for (;; s++) {
        if (*s == c)
            return s;
        if (!*s)
            return NULL;
    }
}

/* Sound is a device: the stand-in prints the sound asked for and keeps the last one. */
static wchar last_sound[260];
static uint32_t last_sound_flags;

int PlaySoundW(const wchar *sound, int module, uint32_t flags)
{
    size_t len = wlen(sound) < 259 ? wlen(sound) : 259;
    (void)module;
    memcpy(last_sound, sound, 2 * len);
    last_sound[len] = 0;
    last_sound_flags = flags;
    show_message("sound", sound);
    return 1;
}

const wchar *LastPlayedSound(uint32_t *flags)
{
    *flags = last_sound_flags;
    return last_sound;
}

void ConfigureOutputDevice(void *parent, int device)
{
    (void)parent;
    printf("sound output: configure device %d\n", device);
    fflush(stdout);
}
