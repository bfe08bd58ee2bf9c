/*
 * Calls the native helpers exposed through Module1 directly: an FFT, the MD5 step functions,
 * wildcard matching, string and array helpers, GDI wrappers, a matrix and a hyperlink control,
 * application object lifetime, a check dialog and date conversions. Many tests read or write
 * native objects at fixed byte offsets of the 32-bit layouts, setting fields before a call and
 * reading them afterwards, so those offsets must change together with the layouts. Memory comes
 * from Module1.AllocateMemory. Host builds native strings and controls and reports window state,
 * palette entries and the last sound played.
 */
using System;
using System.Linq;
using System.Text;
using ATL;
using Bsp.Kern;
using Xunit;

public unsafe class KernTests
{
    [Fact]
    public void ComputeFft_TransformsPowerOfTwoBlocksAndBack()
    {
        // Input 1, 2, 3, 4 with no imaginary part, which is passed as null.
        double[] input = { 1, 2, 3, 4 }, real = new double[4], imag = new double[4], back = new double[4], backImag = new double[4];
        fixed (double* i = input, r = real, m = imag, b = back, bm = backImag)
        {
            // Forward transform (0) of length 4. Worked by hand: X0 = 10, X1 = 1 - 3 + (4 - 2)i =
            // -2 + 2i, X2 = 1 - 2 + 3 - 4 = -2, X3 = -2 - 2i.
            Module1.ComputeFft(4u, 0, i, null, r, m);
            Assert.Equal(new[] { 10.0, -2, -2, -2 }, real.Select(v => Math.Round(v, 9)));
            // Imaginary parts are compared by magnitude so the test does not fix a sign
            // convention. The next line only requires X3 to be the conjugate of X1, as it is for
            // any real input.
            Assert.Equal(new[] { 0.0, 2, 0, 2 }, imag.Select(v => Math.Abs(Math.Round(v, 9))));
            Assert.Equal(-imag[1], imag[3], 9);
            // The inverse pass (1) on the spectrum gives the input back exactly, so the inverse
            // includes the division by N = 4.
            Module1.ComputeFft(4u, 1, r, m, b, bm);
            Assert.Equal(input, back.Select(v => Math.Round(v, 9)));

            double[] untouched = { 7, 7, 7 };
            fixed (double* u = untouched)
            {
                // 3 is not a power of two, so both output arrays, here the same buffer, must stay
                // untouched and keep their 7s.
                Module1.ComputeFft(3u, 0, i, null, u, u);
            }
            Assert.Equal(new[] { 7.0, 7, 7 }, untouched);
        }
        // 1 is rejected just like 0, so under this check 2 is the smallest power of two.
        Assert.Equal(new[] { 0, 0, 1, 1 }, new[] { Module1.IsPowerOfTwo(0u), Module1.IsPowerOfTwo(1u), Module1.IsPowerOfTwo(2u), Module1.IsPowerOfTwo(1024u) });
        // 8 = 2^3, so indexes 0 to 7 need 3 bits.
        Assert.Equal(3u, Module1.NumberOfBitsNeeded(8u));
        // 6 is 110 in 3 bits; read backwards it is 011 = 3.
        Assert.Equal(3u, Module1.ReverseBits(6u, 3u));
        // Frequencies as fractions of the sample rate for N = 8: 2/8 = 0.25, 4/8 = 0.5, index 6
        // lies above half and maps to 6/8 - 1 = -0.25, and index 8 gives 0.
        Assert.Equal(new[] { 0.25, 0.5, -0.25, 0 }, new[] { Module1.IndexToFrequency(8u, 2u), Module1.IndexToFrequency(8u, 4u), Module1.IndexToFrequency(8u, 6u), Module1.IndexToFrequency(8u, 8u) });
    }

    [Fact]
    public void Md5_RoundStepsOverOnePaddedBlockGiveTheDigest()
    {
        // The object takes 104 bytes. Its first four words hold MD5's standard initial state and
        // the next two start at 0.
        CMD5* md5 = Module1.ConstructMd5((CMD5*)Module1.AllocateMemory(104u));
        uint* state = (uint*)md5;
        Assert.Equal(new[] { 0x67452301u, 0xEFCDAB89u, 0x98BADCFEu, 0x10325476u, 0u, 0u }, new[] { state[0], state[1], state[2], state[3], state[4], state[5] });

        // One padded block for "abc": the three bytes, the 0x80 end marker, zeros, and at byte 56
        // the message length in bits, 3 * 8 = 24, as the low byte of a little-endian count.
        byte[] block = new byte[64];
        Encoding.ASCII.GetBytes("abc").CopyTo(block, 0);
        block[3] = 0x80;
        block[56] = 24;
        uint[] words = new uint[16], registers = { state[0], state[1], state[2], state[3] };
        int[] shifts = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };
        fixed (byte* b = block)
        fixed (uint* x = words, r = registers)
        {
            // DecodeBytes reads the 64 bytes as 16 little-endian words, so words[0] becomes
            // 0x80636261, which the last assertion checks.
            Module1.DecodeBytes(md5, x, b, 64u);
            for (int i = 0; i < 64; i++)
            {
                // Walks the 64 MD5 steps by hand. round picks the function, and t rotates which
                // register acts as a: steps 0, 1, 2 and 3 use r[0], r[3], r[2] and r[1], with b, c
                // and d being the registers that follow it.
                int round = i / 16, t = (4 - i % 4) % 4;
                // The message word for each step: i in round 0, then (5i+1) mod 16, (3i+5) mod 16
                // and 7i mod 16. For example, step 16 uses word (80+1) mod 16 = 1.
                int k = round == 0 ? i : round == 1 ? (5 * i + 1) % 16 : round == 2 ? (3 * i + 5) % 16 : 7 * i % 16;
                // The additive constant is floor(|sin(i+1)| * 2^32). The shift is one of the four
                // shifts for the current round, chosen by the step's position in its group of
                // four.
                uint ac = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0), s = (uint)shifts[round * 4 + i % 4];
                // a goes in by pointer because each step writes its result back into that
                // register; b, c and d go in by value.
                uint* a = &r[t];
                uint bb = r[(t + 1) % 4], c = r[(t + 2) % 4], d = r[(t + 3) % 4];
                if (round == 0) Module1.Md5FF(md5, a, bb, c, d, x[k], s, ac);
                else if (round == 1) Module1.Md5GG(md5, a, bb, c, d, x[k], s, ac);
                else if (round == 2) Module1.Md5HH(md5, a, bb, c, d, x[k], s, ac);
                else Module1.Md5II(md5, a, bb, c, d, x[k], s, ac);
            }
            // Adding the registers to the initial state completes the block.
            for (int i = 0; i < 4; i++)
            {
                state[i] += r[i];
            }
            // EncodeUInts writes the four state words as 16 little-endian bytes into the buffer
            // that GetMd5Digest returns.
            Module1.EncodeUInts(md5, Module1.GetMd5Digest(md5), state, 16u);
        }
        byte* digest = Module1.GetMd5Digest(md5);
        // The expected value is the MD5 digest of abc, so decoding, the four step functions and
        // encoding all have to agree with MD5.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", string.Concat(Enumerable.Range(0, 16).Select(i => digest[i].ToString("x2"))));
        Assert.Equal(0x80636261u, words[0]);
    }

    private static int Match(string text, string pattern, bool star = false)
    {
        // Both strings get a trailing NUL because the native matchers take C strings.
        fixed (byte* s = Encoding.ASCII.GetBytes(text + "\0"), p = Encoding.ASCII.GetBytes(pattern + "\0"))
        {
            // star selects Star instead of wildmat.
            return star ? Module1.Star((sbyte*)s, (sbyte*)p) : Module1.wildmat((sbyte*)s, (sbyte*)p);
        }
    }

    [Fact]
    public void Wildmat_MatchesLiteralsWildcardsSetsAndQuotes()
    {
        Assert.Equal(1, Match("song.mp3", "song.mp3"));
        Assert.Equal(0, Match("song.mp3", "song.mp4"));
        // The pattern has to cover the whole text. Here the text ends while the pattern still has
        // .mp3 left.
        Assert.Equal(0, Match("song", "song.mp3"));
        Assert.Equal(1, Match("song.mp3", "s?ng.mp?"));
        // ? needs exactly one character, so it cannot match the missing o in sng.
        Assert.Equal(0, Match("sng.mp3", "s?ng.mp3"));
        Assert.Equal(1, Match("song.mp3", "*.mp3"));
        // A trailing * takes the rest of the text.
        Assert.Equal(1, Match("song.mp3", "so*"));
        Assert.Equal(0, Match("song.wav", "*.mp3"));
        Assert.Equal(1, Match("track7", "track[0-9]"));
        Assert.Equal(0, Match("trackx", "track[0-9]"));
        // ^ at the start of a set inverts it.
        Assert.Equal(1, Match("trackx", "track[^0-9]"));
        Assert.Equal(0, Match("track7", "track[^0-9]"));
        // A backslash quotes the next pattern character, so \* matches only a literal *.
        Assert.Equal(1, Match("a*b", "a\\*b"));
        Assert.Equal(0, Match("axb", "a\\*b"));
        // Star succeeds when the pattern matches from some later position in the text, as if a *
        // stood in front. Here song* matches from the fifth character.
        Assert.Equal(1, Match("the song.mp3", "song*", star: true));
        Assert.Equal(0, Match("the song.mp3", "wav*", star: true));
    }

    [Fact]
    public void TextAndArrayHelpers_EditStringsAndKeepCounts()
    {
        // Host.NewString wraps a managed string in a native CStringT.
        CStringT* number = Host.NewString("1.5.2");
        // Every dot is replaced, not just the first, and CommasToDots turns them back.
        Module1.DotsToCommas(number);
        Assert.Equal("1,5,2", Host.String(number));
        Module1.CommasToDots(number);
        Assert.Equal("1.5.2", Host.String(number));
        CStringT* text = Host.NewString("A-b c!\u00e9");
        // The dash, space and ! are removed; letters and digits stay, é included.
        Module1.RemoveNonAlphanumerics(text);
        Assert.Equal("Abc\u00e9", Host.String(text));
        Assert.True(Module1.StringsEqual(Host.NewString("same"), Host.NewString("same")));
        Assert.True(Module1.StringsDiffer(Host.NewString("same"), Host.NewString("other")));
        // StringsDiffer also takes a plain wide C string as its second argument.
        fixed (char* other = "same")
        {
            Assert.False(Module1.StringsDiffer(Host.NewString("same"), other));
        }
        fixed (byte* path = Encoding.ASCII.GetBytes("C:\\music\\song.mp3\0"), name = Encoding.ASCII.GetBytes("song.mp3\0"))
        {
            // Returns the text after the last backslash, or the whole text when there is no
            // backslash.
            Assert.Equal("song.mp3", new string(Module1.GetFileNameFromPath((sbyte*)path)));
            Assert.Equal("song.mp3", new string(Module1.GetFileNameFromPath((sbyte*)name)));
        }

        CStringArray* strings = (CStringArray*)Module1.AllocateMemory(20u);
        // AddString returns the index of the element it added.
        Assert.Equal(0, Module1.AddString(strings, Host.NewString("first")));
        Assert.Equal(1, Module1.AddString(strings, Host.NewString("second")));
        Assert.Equal(2, Module1.GetStringCount(strings));
        Assert.Equal("second", Host.String(Module1.GetAtString(strings, 1)));
        // Index 2 is one past the end of a two-element array and gives null instead of an element.
        Assert.True(Module1.ElementAtString(strings, 2) == null);
        Module1.RemoveAllStrings(strings);
        Assert.Equal(0, Module1.GetStringCount(strings));

        CUIntArray* numbers = (CUIntArray*)Module1.AllocateMemory(20u);
        for (uint i = 0; i < 10; i++)
        {
            // Stores i * i so that index and value are easy to tell apart: index 9 holds 81 and
            // index 4 holds 16.
            Assert.Equal((int)i, Module1.AddUInt(numbers, i * i));
        }
        Assert.Equal(10, Module1.GetUIntCount(numbers));
        Assert.Equal(81u, *Module1.GetAtUInt(numbers, 9));
        Assert.Equal(16u, *Module1.UIntArrayElementAt(numbers, 4));
        // A negative index also gives null.
        Assert.True(Module1.ElementAtUInt(numbers, -1) == null);
        Module1.RemoveAllUInts(numbers);
        Assert.Equal(0, Module1.GetUIntSize(numbers));
    }

    [Fact]
    public void DrawingHelpers_ScaleColoursBuildPalettesAndKeepGdiObjects()
    {
        int blue, green, red;
        // 0x0080FF is a COLORREF with red 0xFF, green 0x80 and blue 0. Each channel is scaled to
        // its maximum: 255 * 31 / 255 = 31, and 128 * 63 / 255 = 31.6, which is truncated to 31.
        Module1.ConvertRGBToDevice(0x0080FFu, &blue, 31, &green, 63, &red, 31);
        Assert.Equal(new[] { 31, 31, 0 }, new[] { red, green, blue });

        // A 40-byte BITMAPINFOHEADER followed by room for 256 four-byte colour entries. Offset 14
        // holds the bit count and the colour table starts at 40.
        byte* info = (byte*)Module1.AllocateMemory(44u + 1024u);
        int count;
        *(ushort*)(info + 14) = 1;
        *(uint*)(info + 40) = 0x00102030u;
        *(uint*)(info + 44) = 0x00A0B0C0u;
        // With 1 bit per pixel the palette gets 2 entries, taken from the table.
        HPALETTE__* palette = Module1.CreateDIBPalette((tagBITMAPINFO*)info, &count);
        uint* entries = stackalloc uint[256];
        Assert.Equal(2, count);
        Assert.Equal(2u, Host.GetPaletteEntries((int)palette, 0u, 256u, entries));
        // The table holds RGBQUADs, ordered blue, green, red, while palette entries are ordered
        // red, green, blue, so 0x00102030 reads back as 0x00302010.
        Assert.Equal(new[] { 0x00302010u, 0x00C0B0A0u }, new[] { entries[0], entries[1] });
        *(ushort*)(info + 14) = 8;
        // 8 bits per pixel give a full palette of 256 entries.
        Assert.Equal(256u, Host.GetPaletteEntries((int)Module1.CreateDIBPalette((tagBITMAPINFO*)info, &count), 0u, 256u, entries));
        *(ushort*)(info + 14) = 24;
        // At 24 bits no palette is built, and the count is set to 0.
        Assert.True(Module1.CreateDIBPalette((tagBITMAPINFO*)info, &count) == null);
        Assert.Equal(0, count);

        CFont* font = (CFont*)Module1.AllocateMemory(8u);
        fixed (char* face = "Arial")
        {
            // Height -12, weight 700, italic 1 and face Arial. The call returns 1 on success.
            Assert.Equal(1, Module1.CreateFontObject(font, -12, 0, 0, 0, 700, 1, 0, 0, 0, 0, 0, 0, 0, face));
        }
        byte* logFont = stackalloc byte[92];
        // Reads the font back as a 92-byte LOGFONTW: height at offset 0, weight at 16 and the face
        // name from 28.
        Assert.Equal(92, Module1.GetGdiObject((CGdiObject*)font, 92, logFont));
        Assert.Equal(new[] { -12, 700 }, new[] { *(int*)logFont, *(int*)(logFont + 16) });
        Assert.Equal("Arial", new string((char*)(logFont + 28)));
        CFont* copy = (CFont*)Module1.AllocateMemory(8u);
        Module1.CreateFontFromLogFont(copy, (tagLOGFONTW*)logFont);
        // The new font's handle is at offset 4 of the CFont, and FontFromHandle finds an object
        // for that handle.
        Assert.True(Module1.FontFromHandle(*(HFONT__**)((byte*)copy + 4)) != null);

        CPen* pen = (CPen*)Module1.AllocateMemory(8u);
        // Style 0, width 3, colour red.
        Module1.CreatePenObject(pen, 0, 3, 0x0000FFu);
        int* logPen = stackalloc int[4];
        // The 16-byte LOGPEN holds the style, then the width as a POINT whose x is at index 1,
        // then the colour at index 3.
        Module1.GetGdiObjectInfo((CGdiObject*)pen, 16, logPen);
        Assert.Equal(new[] { 0, 3, 0xFF }, new[] { logPen[0], logPen[1], logPen[3] });

        // The matrix control takes 4480 bytes and is set up by the plain window constructor.
        CMatrixCtrl* matrix = (CMatrixCtrl*)Module1.WndConstruct((CWnd*)Module1.AllocateMemory(4480u));
        Module1.SetMatrixTextColor(matrix, 0x00FF00u);
        // Setting the background twice must replace the brush. The CBrush at 4468 reports the
        // second colour, and the fields at 4344 (background) and 4348 (text) hold the last values.
        Module1.SetMatrixBackgroundColor(matrix, 0x112233u);
        Module1.SetMatrixBackgroundColor(matrix, 0x445566u);
        int* logBrush = stackalloc int[3];
        Assert.Equal(12, Module1.GetGdiObject((CGdiObject*)((byte*)matrix + 4468), 12, logBrush));
        Assert.Equal(new[] { 0x445566, 0x445566, 0x00FF00 }, new[] { logBrush[1], *(int*)((byte*)matrix + 4344), *(int*)((byte*)matrix + 4348) });
        fixed (char* credits = "Made by us")
        {
            Module1.SetMatrixCredits(matrix, credits);
        }
        Assert.Equal("Made by us", Host.String((byte*)matrix + 4412));
        // This is the CBrush's handle field at 4472. After destruction GetObjectW on it returns 0,
        // so the control deleted its brush.
        int brush = *(int*)((byte*)matrix + 4472);
        Module1.DestroyMatrixCtrl(matrix, 1u);
        Assert.Equal(0, Module1.GetObjectW(brush, 12, logBrush));
    }

    [Fact]
    public void HyperlinkStatic_TakesItsTextAndHitTestsInsideItsSize()
    {
        CDialog* dialog = (CDialog*)Module1.AllocateMemory(148u);
        // Dialog resource 100, with no parent.
        Module1.CreateDialogById(dialog, 100u, null);
        CHyperlinkStatic* link = (CHyperlinkStatic*)Module1.AllocateMemory(152u);
        int control = Host.Control(dialog, 1200);
        *(long*)((byte*)link + 32) = control;
        Host.Type(dialog, 1200, "https://example.org");
        *(byte*)((byte*)link + 142) = 1;
        Module1.InitHyperlinkStatic(link);
        Assert.Equal("https://example.org", Host.String((byte*)link + 116));

        // The point starts at (0,0). The link is 100 wide (offset 132) and 20 high (offset 136).
        int* point = stackalloc int[2];
        *(int*)((byte*)link + 132) = 100;
        *(int*)((byte*)link + 136) = 20;
        // The hit test fails at (0,0) until the byte at 142 is set again. The hit test needs that
        // byte, and it is clear after initialization.
        Assert.False(Module1.IsPointInHyperlink(link, (CPoint*)point));
        *(byte*)((byte*)link + 142) = 1;
        Assert.True(Module1.IsPointInHyperlink(link, (CPoint*)point));
        // The hit area is half-open: x from 0 to 99 and y from 0 to 19 hit, while 100, 20 and -1
        // do not.
        point[0] = 99;
        point[1] = 19;
        Assert.True(Module1.IsPointInHyperlink(link, (CPoint*)point));
        point[0] = 100;
        Assert.False(Module1.IsPointInHyperlink(link, (CPoint*)point));
        point[0] = 0;
        point[1] = 20;
        Assert.False(Module1.IsPointInHyperlink(link, (CPoint*)point));
        point[1] = -1;
        Assert.False(Module1.IsPointInHyperlink(link, (CPoint*)point));

        *(byte*)((byte*)link + 141) = 1;
        *(int*)((byte*)link + 148) = (int)Module1.LoadCursorResource(null, 32649u);
        // Handling the set-cursor message returns 0 and clears the byte at 141.
        Assert.Equal(0, Module1.OnHyperlinkSetCursor(link, 0u, 0));
        Assert.Equal(0, *(byte*)((byte*)link + 141));
        // Destroying the link disables its control.
        Module1.DestroyHyperlinkStatic(link, 1u);
        Assert.Equal(0, Host.IsWindowEnabled(control));
    }

    [Fact]
    public void PlaySoundEvent_PlaysTheNamedSoundOfTheEvent()
    {
        // PlaySoundEvent gets no object, so it finds the sound names through the current
        // application, which must exist first. Each event's name is a CString at offset 464 + 4 *
        // event.
        CObject* app = Module1.CreateWinAppBaseObject();
        fixed (char* ding = "ding.wav", bye = "bye.wav")
        {
            Module1.StringAssign((CStringT*)((byte*)app + 464 + 3 * 4), ding);
            // 508 = 464 + 11 * 4, the name for event 11.
            Module1.StringAssign((CStringT*)((byte*)app + 508), bye);
        }
        uint flags;
        Module1.PlaySoundEvent(3);
        Assert.Equal("ding.wav", new string(Host.LastPlayedSound(out flags)));
        // 131091 is 0x20013: SND_FILENAME with SND_NOSTOP, SND_NODEFAULT and SND_ASYNC. Event 11
        // gives 0x20012, the same flags without SND_ASYNC, so that sound plays synchronously.
        Assert.Equal(131091u, flags);
        Module1.PlaySoundEvent(11);
        Assert.Equal("bye.wav", new string(Host.LastPlayedSound(out flags)));
        Assert.Equal(131090u, flags);
        Module1.PlaySoundEvent(2);
        // Event 2 has no name, so nothing is played and the last sound is still bye.wav.
        Assert.Equal("bye.wav", new string(Host.LastPlayedSound(out flags)));
        Module1.DestroyWinAppBase((CHitbaseWinAppBase*)app, 1u);
    }

    [Fact]
    public void WinAppBase_IsTheModulesApplicationUntilDestroyed()
    {
        CObject* app = Module1.CreateWinAppBaseObject();
        // Creating the object makes it the module's current application straight away.
        Assert.True(Module1.AfxGetApp() == (CWinApp*)app);
        Assert.Equal(1, Module1.InitWinAppBase((CHitbaseWinAppBase*)app));
        Assert.Equal(1, Module1.NativeGUIAppInitInstance((CNativeGUIApp*)app));
        // The message map chains to a base class map.
        Assert.True(Module1.GetWinAppMessageMap((CHitbaseWinAppBase*)app)->pBaseMap != null);
        *(int*)((byte*)app + 172) = 0x2D;
        CWinApp* winApp = (CWinApp*)app;
        // The named restart queries map to the same bits: 32 restore autosaved, 16 reopen
        // previous, 8 autosave at interval, 4 autosave at restart, 2 recovery and 1 restart
        // manager.
        Assert.Equal(new[] { 32, 0, 8, 4, 0, 1 }, new[] { Module1.IsAppFlag32Set(winApp), Module1.IsAppFlag16Set(winApp), Module1.IsAppFlag8Set(winApp), Module1.IsAppFlag4Set(winApp), Module1.IsAppFlag2Set(winApp), Module1.IsAppFlag1Set(winApp) });
        Assert.Equal(new[] { 32, 0, 8, 4, 0, 1 }, new[] { Module1.WinAppRestoreAutosavedFilesAtRestart(winApp), Module1.WinAppReopenPreviousFilesAtRestart(winApp), Module1.WinAppSupportsAutosaveAtInterval(winApp), Module1.WinAppSupportsAutosaveAtRestart(winApp), Module1.WinAppSupportsApplicationRecovery(winApp), Module1.WinAppSupportsRestartManager(winApp) });
        Module1.DestroyWinAppBase((CHitbaseWinAppBase*)app, 1u);
        // Destroying the object clears both the current application and the instance handle.
        Assert.True(Module1.AfxGetApp() == null);
        Assert.True(Module1.AfxGetInstanceHandle() == null);
    }

    [Fact]
    public void OnCheckDlgCommand_EndsTheDialogForItsButtonsAndStoresTheCheckBox()
    {
        // The dialog takes 156 bytes, and the stored check box value is at offset 152.
        CCommonCheckDlg* dialog = (CCommonCheckDlg*)Module1.AllocateMemory(156u);
        Module1.CreateDialogById((CDialog*)dialog, 100u, null);
        Host.Check(dialog, 1018, true);
        // Command 1018, the id of the checked check box, returns 0 and stores the checked state,
        // 1, in the field at 152.
        Assert.Equal(0, Module1.OnCheckDlgCommand(dialog, 1018u, 0));
        Assert.Equal(1, *(int*)((byte*)dialog + 152));
        // An id the dialog does not handle returns 0 and leaves the dialog open.
        Assert.Equal(0, Module1.OnCheckDlgCommand(dialog, 1500u, 0));
        Assert.Equal(1, Host.IsWindowVisible(Host.Window(dialog)));
        // The command word holds 1 in its high half and id 1002 in its low half. For it the
        // handler returns 1 and ends the dialog, which hides it.
        Assert.Equal(1, Module1.OnCheckDlgCommand(dialog, 0x10000u | 1002u, 0));
        Assert.Equal(0, Host.IsWindowVisible(Host.Window(dialog)));
    }

    [Fact]
    public void DateTimeHelpers_ConvertValidDatesOnly()
    {
        // COleDateTime takes 16 bytes: the date as a double at offset 0 and the status int at
        // offset 8.
        byte* date = (byte*)Module1.AllocateMemory(16u);
        ushort* time = stackalloc ushort[8];
        *(double*)date = 45000.5;
        Assert.True(Module1.GetAsSystemTime((COleDateTime*)date, (_SYSTEMTIME*)time));
        // SYSTEMTIME fields in order are year, month, day of week, day, hour, minute, second. The
        // .5 fraction of a day gives hour 12.
        Assert.Equal(new ushort[] { 2023, 3, 3, 15, 12, 0, 0 }, new[] { time[0], time[1], time[2], time[3], time[4], time[5], time[6] });
        *(double*)date = 0;
        // Assigning the SYSTEMTIME back rebuilds the same double and returns 1.
        Assert.Equal(1, Module1.AssignSystemTime((COleDateTime*)date, (_SYSTEMTIME*)time));
        Assert.Equal(45000.5, *(double*)date);
        *(int*)(date + 8) = 1;
        Assert.False(Module1.GetAsSystemTime((COleDateTime*)date, (_SYSTEMTIME*)time));
        Assert.Equal(COleDateTime.DateTimeStatus.invalid, Module1.GetDateTimeStatus((COleDateTime*)date));

        CTime* now = (CTime*)Module1.AllocateMemory(8u);
        Module1.SetCurrentTime(now);
        // SetCurrentTime stores seconds since the Unix epoch as a 64-bit value. The range allows
        // five seconds either way.
        Assert.InRange(*(long*)now, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 5);
        ulong* held = (ulong*)Module1.AllocateMemory(8u);
        *held = ulong.MaxValue;
        CComBSTR* bstr = Module1.InitBstr((CComBSTR*)held);
        Assert.True(Module1.GetBstr(bstr) == null);
        Module1.FreeBstr(bstr);
    }
}
