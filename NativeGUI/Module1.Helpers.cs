/*
 * Wraps native framework objects and Win32 calls in small static helpers that read and write
 * fields at fixed byte offsets from raw object pointers, so callers pass objects instead of
 * handles. Window helpers take the window handle from offset 32, most device-context helpers take
 * the handle at offset 4 and a few the one at offset 8, and array helpers take the element count
 * from offset 8 and the data pointer from offset 4. Next to these sit self-contained routines: an
 * in-place radix-2 FFT with its bit helpers, MD5 round primitives and byte packing, a DIB palette
 * builder, event-keyed sound playback and in-place string rewriting. Addresses and handles are
 * read as int, so the helpers assume 4-byte pointers.
 */
using System;
using System.Runtime.InteropServices;
using ATL;
using Bsp.Kern;

internal partial class Module1
{
    /// <summary>
    /// Empties the string array by resizing it to zero elements through StringArraySetSize.
    /// </summary>
    internal unsafe static  void RemoveAllStrings(CStringArray* a)
    {
        StringArraySetSize(a, 0, -1);
    }

    /// <summary>
    /// Returns a writable address inside the array storage: the data pointer read at offset 4 plus
    /// 4 bytes per index, so index 2 with data at base B gives B+8. An index below zero or at or
    /// past the count at offset 8 goes to AfxThrowInvalidArgException instead, and the default
    /// return after it is not meant to be reached.
    /// </summary>
    internal unsafe static  uint* ElementAtUInt(CUIntArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)a + 8))
        {
            return (uint*)(nIndex * 4 + *(int*)((IntPtr)a + 4));
        }
        else
        {
            AfxThrowInvalidArgException();
        }
        return default(uint*);
    }

    /// <summary>
    /// Same bounds check and address arithmetic as ElementAtUInt, so callers also get a pointer
    /// they can write through.
    /// </summary>
    internal unsafe static  uint* GetAtUInt(CUIntArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)a + 8))
        {
            return (uint*)(nIndex * 4 + *(int*)((IntPtr)a + 4));
        }
        else
        {
            AfxThrowInvalidArgException();
        }
        return default(uint*);
    }

    internal unsafe static  int GetUIntSize(CUIntArray* a)
    {
        return *(int*)((IntPtr)a + 8);
    }

    /// <summary>
    /// String elements are taken as 4 bytes apart, the same stride as the uint arrays.
    /// </summary>
    internal unsafe static  CStringT* ElementAtString(CStringArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)a + 8))
        {
            return (CStringT*)(nIndex * 4 + *(int*)((IntPtr)a + 4));
        }
        else
        {
            AfxThrowInvalidArgException();
        }
        return default(CStringT*);
    }

    internal unsafe static  CStringT* GetAtString(CStringArray* a, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((IntPtr)a + 8))
        {
            return (CStringT*)(nIndex * 4 + *(int*)((IntPtr)a + 4));
        }
        else
        {
            AfxThrowInvalidArgException();
        }
        return default(CStringT*);
    }

    internal unsafe static  int GetStringCount(CStringArray* a)
    {
        return *(int*)((IntPtr)a + 8);
    }

    /// <summary>
    /// Appends by writing at the index equal to the current count through UIntArraySetAtGrow; with
    /// a count of 3 the value lands at index 3 and 3 is returned.
    /// </summary>
    internal unsafe static  int AddUInt(CUIntArray* a, uint newElement)
    {
        int index = *(int*)((IntPtr)a + 8);
        UIntArraySetAtGrow(a, index, newElement);
        return index;
    }

    internal unsafe static  void RemoveAllUInts(CUIntArray* a)
    {
        UIntArraySetSize(a, 0, -1);
    }

    internal unsafe static  int GetUIntCount(CUIntArray* a)
    {
        return *(int*)((IntPtr)a + 8);
    }

    /// <summary>
    /// Returns a and ignores b.
    /// </summary>
    internal unsafe static  CFFT* AssignFft(CFFT* a, CFFT* b)
    {
        return a;
    }

    /// <summary>
    /// Computes an in-place-style radix-2 FFT from the input arrays into the output arrays: a
    /// bit-reversed copy first, then butterfly passes over blocks of 2, 4, 8 and so on up to
    /// NumSamples.
    /// </summary>
    internal unsafe static  void ComputeFft(uint NumSamples, int InverseTransform, double* RealIn, double* ImaginaryIn, double* RealOut, double* ImaginaryOut)
    {
        // 2π drives the forward direction; the inverse path flips its sign and later divides by
        // the sample count.
        double angleNumerator = 6.2831853071795862;
        // A count that is not a power of two returns with the outputs untouched; IsPowerOfTwo
        // rejects 1, so at least two samples are needed.
        if (IsPowerOfTwo(NumSamples) == 0)
        {
            return;
        }
        if (InverseTransform != 0)
        {
            angleNumerator = -6.2831853071795862;
        }
        uint numBits = NumberOfBitsNeeded(NumSamples);
        // Bit-reversal reorder: with 8 samples and 3 bits, input 1 (001) goes to slot 4 (100) and
        // input 3 (011) to slot 6 (110). The writes are scattered, so the output arrays must not
        // be the input arrays, and a null ImaginaryIn is read as all zeros.
        for (uint i = 0u; i < NumSamples; i++)
        {
            uint target = ReverseBits(i, numBits);
            RealOut[target] = RealIn[i];
            ImaginaryOut[target] = ImaginaryIn == null ? 0.0 : ImaginaryIn[i];
        }
        // blockEnd is half the current block size, which is the distance between the two partners
        // of each butterfly.
        uint blockEnd = 1u;
        for (uint blockSize = 2u; blockSize <= NumSamples; blockSize *= 2u)
        {
            // alpha becomes 2·sin²(δ/2), which equals 1 − cos δ, and beta is sin δ, so the twiddle
            // factor can be rotated by δ with multiplies only instead of calling sin and cos for
            // every element.
            double deltaAngle = angleNumerator / blockSize;
            double alpha = Math.Sin(deltaAngle * 0.5);
            alpha = alpha * 2.0 * alpha;
            double beta = Math.Sin(deltaAngle);
            for (uint start = 0u; start < NumSamples; start += blockSize)
            {
                // Each block restarts the twiddle factor at 1 + 0i.
                double realFactor = 1.0;
                double imagFactor = 0.0;
                for (uint j = start; j < start + blockEnd; j++)
                {
                    // Butterfly: the partner at k is multiplied by the twiddle factor, then the
                    // pair becomes j + product and j − product.
                    uint k = j + blockEnd;
                    double realTemp = realFactor * RealOut[k] - ImaginaryOut[k] * imagFactor;
                    double imagTemp = ImaginaryOut[k] * realFactor + imagFactor * RealOut[k];
                    RealOut[k] = RealOut[j] - realTemp;
                    ImaginaryOut[k] = ImaginaryOut[j] - imagTemp;
                    RealOut[j] = RealOut[j] + realTemp;
                    ImaginaryOut[j] = ImaginaryOut[j] + imagTemp;
                    // Rotates the factor by δ: the new real part is real·cos δ − imag·sin δ and
                    // the new imaginary part is imag·cos δ + real·sin δ, written through alpha and
                    // beta.
                    double step = imagFactor * beta + realFactor * alpha;
                    imagFactor = imagFactor - (imagFactor * alpha - realFactor * beta);
                    realFactor = realFactor - step;
                }
            }
            blockEnd = blockSize;
        }
        // Only the inverse transform is scaled, dividing every output by NumSamples.
        if (InverseTransform != 0)
        {
            double denominator = NumSamples;
            for (uint i = 0u; i < NumSamples; i++)
            {
                RealOut[i] = RealOut[i] / denominator;
                ImaginaryOut[i] = ImaginaryOut[i] / denominator;
            }
        }
    }

    /// <summary>
    /// Compares x with 2, 4, 8 and so on up to 2^31 and returns 1 on a match. 0, 1 and any
    /// non-power such as 6 run on until bits reaches 32 and get 0.
    /// </summary>
    internal static int IsPowerOfTwo(uint x)
    {
        uint bits = 1u;
        uint power = 2u;
        while (x != power)
        {
            bits += 1u;
            power *= 2u;
            if (bits >= 32u)
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// Counts the trailing zero bits: for 8 the loop tests bits 1, 2 and 3 and returns 3. Values
    /// below 2 and odd values give 0, so it is meant only for powers of two.
    /// </summary>
    internal static uint NumberOfBitsNeeded(uint PowerOfTwo)
    {
        if (PowerOfTwo < 2u)
        {
            return 0u;
        }
        uint bits = 0u;
        if ((PowerOfTwo & 1u) == 0u)
        {
            do
            {
                bits += 1u;
            }
            while ((1 << (int)bits & PowerOfTwo) == 0);
        }
        return bits;
    }

    /// <summary>
    /// Reverses the lowest NumBits bits of index and drops any higher bits: with 3 bits, 1 (001)
    /// becomes 4 (100) and 6 (110) becomes 3 (011).
    /// </summary>
    internal static uint ReverseBits(uint index, uint NumBits)
    {
        uint reversed = 0u;
        if (0u < NumBits)
        {
            uint remaining = NumBits;
            do
            {
                reversed = (reversed << 1 | (index & 1u));
                index >>= 1;
                remaining -= 1u;
            }
            while (remaining > 0u);
        }
        return reversed;
    }

    /// <summary>
    /// Maps an FFT bin to a fraction of the sampling rate. With 8 samples, index 3 gives 0.375,
    /// index 4 gives 0.5 and index 5 gives −0.375. Indices at or past NumSamples give 0.
    /// </summary>
    internal static double IndexToFrequency(uint NumSamples, uint Index)
    {
        if (Index >= NumSamples)
        {
            return 0.0;
        }
        if (Index <= NumSamples >> 1)
        {
            return Index / (double)NumSamples;
        }
        return -((NumSamples - Index) / (double)NumSamples);
    }

    internal unsafe static void AssertValidObject(void* p, sbyte* name)
    {
    }

    internal unsafe static int OnWorkspaceIdle(CWinAppEx* a, CWnd* b)
    {
        return 0;
    }

    internal unsafe static  void PreLoadState(CWinAppEx* a)
    {
    }

    internal unsafe static  void LoadCustomState(CWinAppEx* a)
    {
    }

    internal unsafe static  void PreSaveState(CWinAppEx* a)
    {
    }

    internal unsafe static  void SaveCustomState(CWinAppEx* a)
    {
    }

    /// <summary>
    /// Runs the destructor and frees the memory only when bit 0 of b is set. The returned pointer
    /// is a itself, which must not be used after a freeing call.
    /// </summary>
    internal unsafe static  void* DestroyWinAppBase(CHitbaseWinAppBase* a, uint b)
    {
        DestructWinAppBase(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        return a;
    }

    /// <summary>
    /// Allocates 1088 bytes and constructs the app object in them. A null allocation yields a null
    /// result without constructing anything.
    /// </summary>
    internal unsafe static  CObject* CreateWinAppBaseObject()
    {
        CHitbaseWinAppBase* result;
        CHitbaseWinAppBase* ptr = (CHitbaseWinAppBase*)@new(1088u);
        bool constructed = false;
        try
        {
            if (ptr != null)
            {
                result = ConstructWinAppBase(ptr);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            // constructed stays false only when ConstructWinAppBase throws; the unwind helper then
            // releases the raw memory through FreeWinAppBase before the exception moves on.
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeWinAppBase), (void*)ptr);
            }
        }
        return (CObject*)result;
    }

    internal unsafe static  CRuntimeClass* GetWinAppRuntimeClass()
    {
        return WinAppExRuntimeClass();
    }

    internal unsafe static  int IsAppBaseReady(CHitbaseWinAppBase* a)
    {
        return 1;
    }

    /// <summary>
    /// Hands initialization to WinAppExInitInstance by treating the object as a CWinAppEx.
    /// </summary>
    internal unsafe static  int InitWinAppBase(CHitbaseWinAppBase* a)
    {
        return WinAppExInitInstance((CWinAppEx*)a);
    }

    internal unsafe static  AFX_MSGMAP* GetWinAppMessageMap(CHitbaseWinAppBase* a)
    {
        return GetWinAppThisMessageMap();
    }

    /// <summary>
    /// Returns a fixed 5000 whatever the app state.
    /// </summary>
    internal unsafe static  uint GetIdleDelay(CWinApp* a)
    {
        return 5000u;
    }

    internal unsafe static  void* GetNullHandle(CWinApp* a)
    {
        return null;
    }

    internal unsafe static  uint GetZeroFlags(CWinApp* a)
    {
        return 0u;
    }

    /// <summary>
    /// Each of the six flag helpers masks the int at offset 172 and returns the bit's own value,
    /// not 1: a field holding 0x30 gives 32 here, 16 from IsAppFlag16Set and 0 from IsAppFlag8Set.
    /// </summary>
    internal unsafe static  int IsAppFlag32Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 32;
    }

    internal unsafe static  int IsAppFlag16Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 16;
    }

    internal unsafe static  int IsAppFlag8Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 8;
    }

    internal unsafe static  int IsAppFlag4Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 4;
    }

    internal unsafe static  int IsAppFlag2Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 2;
    }

    internal unsafe static  int IsAppFlag1Set(CWinApp* a)
    {
        return *(int*)((IntPtr)a + 172) & 1;
    }

    internal unsafe static  void* AllocateMemory(uint nSize)
    {
        return @new(nSize);
    }

    internal unsafe static  void DoDataExchangeCheckDlg(CCommonCheckDlg* a, CDataExchange* pDX)
    {
    }

    internal unsafe static  AFX_MSGMAP* GetCheckDlgMessageMap(CCommonCheckDlg* a)
    {
        return GetCheckDlgThisMessageMap();
    }

    internal unsafe static  int OnCheckDlgCommand(CCommonCheckDlg* a, uint wParam, int lParam)
    {
        // Only the low 16 bits of wParam are taken as the command id; the high word is dropped.
        ushort commandId = (ushort)wParam;
        int command = commandId;
        switch (command)
        {
            case 1:
            case 2:
            case 6:
            case 7:
            case 109:
            case 110:
            case 111:
            case 1002:
            case 1003:
                // These ids close the dialog with the id as its result and return 1, so the
                // default command handling is skipped for them.
                DialogEndDialog((CDialog*)a, commandId);
                return 1;
            // Records the check state of button 1018 in the int at offset 152, then breaks out to
            // the default handling like any other id.
            case 1018:
                *(int*)((IntPtr)a + 152) = (int)WndIsDlgButtonChecked((CWnd*)a, 1018);
                break;
        }
        return WndOnCommand((CWnd*)a, wParam, lParam);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static  bool StringsDiffer(CStringT* str1, CStringT* str2)
    {
        // True when StringCompare against the second string's text gives any nonzero result.
        return StringCompare(str1, StringGetText((CSimpleStringT*)str2)) != 0;
    }

    internal unsafe static  int CreateDialogById(CDialog* a, uint nIDTemplate, CWnd* pParentWnd)
    {
        // The template id is cut to 16 bits before DialogCreate.
        return DialogCreate(a, (ushort)nIDTemplate, pParentWnd);
    }

    internal static uint GetDefaultMode()
    {
        return 3u;
    }

    internal unsafe static  IAtlStringMgr* GetStringManager()
    {
        return AfxGetStringManager();
    }

    internal unsafe static  void* DestroyHyperlinkStatic(CHyperlinkStatic* a, uint b)
    {
        DestructHyperlinkStatic(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        return a;
    }

    internal unsafe static  AFX_MSGMAP* GetHyperlinkMessageMap(CHyperlinkStatic* a)
    {
        return GetHyperlinkThisMessageMap();
    }

    /// <summary>
    /// Runs the default destroy handling first, then deletes the GDI object held at offset 124.
    /// </summary>
    internal unsafe static  void OnHyperlinkDestroy(CHyperlinkStatic* a)
    {
        WndOnDestroy((CWnd*)a);
        GdiObjectDeleteObject((CGdiObject*)((IntPtr)a + 124));
    }

    /// <summary>
    /// Adds style bit 256, copies the current window text into the string at offset 116 and clears
    /// the byte at offset 142, before handing on to the base PreSubclassWindow.
    /// </summary>
    internal unsafe static  void InitHyperlinkStatic(CHyperlinkStatic* a)
    {
        WndModifyStyle((CWnd*)a, 0u, 256u, 1u);
        WndGetWindowText((CWnd*)a, (CStringT*)((IntPtr)a + 116));
        *(sbyte*)((IntPtr)a + 142) = 0;
        WndPreSubclassWindow((CWnd*)a);
    }

    /// <summary>
    /// Clears the byte at offset 141 and sets the cursor from the handle stored at offset 148; the
    /// return value is always 0.
    /// </summary>
    internal unsafe static  int OnHyperlinkSetCursor(CHyperlinkStatic* a, uint wParam, int lParam)
    {
        *(sbyte*)((IntPtr)a + 141) = 0;
        SetCursor(*(int*)((IntPtr)a + 148));
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static  bool IsPointInHyperlink(CHyperlinkStatic* a, CPoint* point)
    {
        // The byte at offset 142 gates the test; while it is zero no point counts as inside.
        if (*(byte*)((IntPtr)a + 142) == 0)
        {
            return false;
        }
        int x = *(int*)point;
        // The point is compared against zero, so it must already be relative to the area's
        // top-left corner; x must be below the width at offset 132 and y below the height at
        // offset 136.
        if (x >= 0 && x < *(int*)((IntPtr)a + 132))
        {
            int y = *(int*)((IntPtr)point + 4);
            if (y >= 0 && y < *(int*)((IntPtr)a + 136))
            {
                return true;
            }
        }
        return false;
    }

    internal unsafe static  int CreateFontFromLogFont(CFont* a, tagLOGFONTW* lpLogFont)
    {
        // Creates the font from the LOGFONT and attaches the new handle to the wrapper, returning
        // GdiObjectAttach's result.
        return GdiObjectAttach((CGdiObject*)a, (void*)CreateFontIndirectW(lpLogFont));
    }

    internal unsafe static  int GetGdiObject(CGdiObject* a, int nCount, void* lpObject)
    {
        // GetGdiObject and GetGdiObjectInfo are identical: both call GetObjectW on the handle at
        // offset 4.
        return GetObjectW(*(int*)((IntPtr)a + 4), nCount, lpObject);
    }

    internal unsafe static  int GetGdiObjectInfo(CGdiObject* a, int nCount, void* lpObject)
    {
        return GetObjectW(*(int*)((IntPtr)a + 4), nCount, lpObject);
    }

    internal unsafe static  CFont* FontFromHandle(HFONT__* hFont)
    {
        return (CFont*)GdiObjectFromHandle((void*)hFont);
    }

    internal unsafe static  CFont* GetWindowFont(CWnd* a)
    {
        // Sends message 49 with zero parameters to the window handle at offset 32 and wraps the
        // returned handle through GdiObjectFromHandle.
        return (CFont*)GdiObjectFromHandle((void*)SendMessageW(*(int*)((IntPtr)a + 32), 49u, 0u, 0));
    }

    internal unsafe static  void OnMouseEventDefault(CWnd* a, uint nFlags, CPoint point)
    {
        WndDefault(a);
    }

    internal unsafe static  HICON__* LoadCursorResource(CWinApp* a, uint nIDResource)
    {
        ushort resourceId = (ushort)nIDResource;
        // The id is cut to 16 bits and used both to find the module holding resource type 12 and
        // as the cursor id there.
        return LoadCursorW(AfxFindResourceHandle(resourceId, 12), resourceId);
    }

    /// <summary>
    /// Zeroes both 4-byte fields and returns the same pointer.
    /// </summary>
    internal unsafe static  CSize* ZeroSize(CSize* a)
    {
        *(int*)a = 0;
        *(int*)((IntPtr)a + 4) = 0;

        return a;
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern as DestroyWinAppBase, keyed on bit 0 of b.
    /// </summary>
    internal unsafe static  void* DestroyMatrixCtrl(CMatrixCtrl* a, uint b)
    {
        DestructMatrixCtrl(a);
        if ((b & 1u) != 0u)
        {
            delete(a);
        }
        return a;
    }

    internal unsafe static  AFX_MSGMAP* GetMatrixMessageMap(CMatrixCtrl* a)
    {
        return GetMatrixThisMessageMap();
    }

    /// <summary>
    /// Stores the text color at offset 4348 and repaints; the stored value is what the control
    /// draws with afterwards.
    /// </summary>
    internal unsafe static  void SetMatrixTextColor(CMatrixCtrl* a, uint color)
    {
        *(int*)((IntPtr)a + 4348) = (int)color;
        InvalidateMatrix(a);
    }

    internal unsafe static  void SetMatrixBackgroundColor(CMatrixCtrl* a, uint color)
    {
        *(int*)((IntPtr)a + 4344) = (int)color;
        CMatrixCtrl* ptr = (CMatrixCtrl*)((IntPtr)a + 4468);
        // The old brush at offset 4468 is deleted before the new one is created and attached, so
        // the wrapper is emptied first and the previous brush is released.
        GdiObjectDeleteObject((CGdiObject*)ptr);
        // The brush color is read back from the field just written, so field and brush always
        // match.
        uint brushColor = (uint)(*(int*)((IntPtr)a + 4344));
        GdiObjectAttach((CGdiObject*)ptr, (void*)CreateSolidBrush(brushColor));
        InvalidateMatrix(a);
    }

    internal unsafe static  void SetMatrixCredits(CMatrixCtrl* a, char* lpszCredits)
    {
        // Copies the credits text into the string held at offset 4412.
        StringAssign((CStringT*)((IntPtr)a + 4412), lpszCredits);
    }

    internal unsafe static  void OnTimerDefault(CWnd* a, uint nIDEvent)
    {
        WndDefault(a);
    }

    internal unsafe static  int KillWindowTimer(CWnd* a, uint nIDEvent)
    {
        return KillTimer(*(int*)((IntPtr)a + 32), nIDEvent);
    }

    internal unsafe static  int GetTextMetrics(HDC__* hdc, tagTEXTMETRICW* lptm)
    {
        return GetTextMetricsW(hdc, lptm);
    }

    internal unsafe static  int GetDCTextMetrics(CDC* a, tagTEXTMETRICW* lpMetrics)
    {
        // Takes the device-context handle at offset 8, while GetOutputTextMetrics takes the one at
        // offset 4; the two can differ.
        return GetTextMetricsW(*(int*)((IntPtr)a + 8), lpMetrics);
    }

    internal unsafe static  int GetOutputTextMetrics(CDC* a, tagTEXTMETRICW* lpMetrics)
    {
        return GetTextMetricsW(*(int*)((IntPtr)a + 4), lpMetrics);
    }

    internal unsafe static  void OnSizeDefault(CWnd* a, uint nType, int cx, int cy)
    {
        WndDefault(a);
    }

    internal unsafe static  void InvalidateWindowRect(CWnd* a, tagRECT* lpRect, int bErase)
    {
        InvalidateRect(*(int*)((IntPtr)a + 32), lpRect, bErase);
    }

    internal unsafe static  long GetTime64(long* _Time)
    {
        return _time64(_Time);
    }

    internal unsafe static  int CreateFontObject(CFont* a, int nHeight, int nWidth, int nEscapement, int nOrientation, int nWeight, byte bItalic, byte bUnderline, byte cStrikeOut, byte nCharSet, byte nOutPrecision, byte nClipPrecision, byte nQuality, byte nPitchAndFamily, char* lpszFacename)
    {
        return GdiObjectAttach((CGdiObject*)a, (void*)CreateFontW(nHeight, nWidth, nEscapement, nOrientation, nWeight, bItalic, bUnderline, cStrikeOut, nCharSet, nOutPrecision, nClipPrecision, nQuality, nPitchAndFamily, lpszFacename));
    }

    internal unsafe static  int CreateSolidBrushObject(CBrush* a, uint crColor)
    {
        return GdiObjectAttach((CGdiObject*)a, (void*)CreateSolidBrush(crColor));
    }

    internal unsafe static  CMD5* ConstructMd5(CMD5* a)
    {
        // Md5Init runs before the pointer is returned, so a constructed object is ready for input.
        Md5Init(a);
        return a;
    }

    internal unsafe static  byte* GetMd5Digest(CMD5* a)
    {
        // Points at the digest bytes stored at offset 88 inside the object; the pointer stays
        // valid only as long as the object.
        return (byte*)((IntPtr)a + 88);
    }

    internal unsafe static  uint RotateLeft(CMD5* a, uint x, uint n)
    {
        // Rotates left by n: 0x80000001 rotated by 1 gives 0x00000003, the top bit wrapping to the
        // bottom.
        return x >> 32 - (int)n | x << (int)n;
    }

    internal unsafe static  uint Md5F(CMD5* a, uint x, uint y, uint z)
    {
        // Takes bits of y where x is set and bits of z where x is clear.
        return ~x & z | (x & y);
    }

    internal unsafe static  uint Md5G(CMD5* a, uint x, uint y, uint z)
    {
        return ~z & y | (x & z);
    }

    internal unsafe static  uint Md5H(CMD5* a, uint x, uint y, uint z)
    {
        return x ^ y ^ z;
    }

    internal unsafe static  uint Md5I(CMD5* a, uint x, uint y, uint z)
    {
        return (~z | x) ^ y;
    }

    internal unsafe static  void Md5FF(CMD5* h, uint* a, uint b, uint c, uint d, uint x, uint s, uint ac)
    {
        *a = *a + ((~b & d | b & c) + x + ac);
        uint value = *a;
        *a = (value >> (int)(32u - s) | value << (int)s) + b;
    }

    internal unsafe static  void Md5GG(CMD5* h, uint* a, uint b, uint c, uint d, uint x, uint s, uint ac)
    {
        *a = *a + ((~d & c | b & d) + x + ac);
        uint value = *a;
        *a = (value >> (int)(32u - s) | value << (int)s) + b;
    }

    internal unsafe static  void Md5HH(CMD5* h, uint* a, uint b, uint c, uint d, uint x, uint s, uint ac)
    {
        *a = *a + ((b ^ c ^ d) + x + ac);
        uint value = *a;
        *a = (value >> (int)(32u - s) | value << (int)s) + b;
    }

    internal unsafe static  void Md5II(CMD5* h, uint* a, uint b, uint c, uint d, uint x, uint s, uint ac)
    {
        *a = *a + (((~d | b) ^ c) + x + ac);
        uint value = *a;
        *a = (value >> (int)(32u - s) | value << (int)s) + b;
    }

    internal unsafe static  void EncodeUInts(CMD5* a, byte* dest, uint* src, uint nLength)
    {
        // Writes each uint as its four bytes in memory order, so on a little-endian machine the
        // least significant byte comes first.
        if (0u < nLength)
        {
            // Both pointers start offset into the block so that target−1..target+2 and
            // source−2..source+1 cover bytes 0 to 3 of the current word.
            byte* target = (byte*)((IntPtr)dest + 1);
            byte* source = (byte*)((IntPtr)src + 2);
            // The loop count is nLength/4 rounded up: 16 bytes take 4 passes and 64 bytes take 16.
            uint count = ((nLength - 1u >> 2) + 1u);
            do
            {
                *(target - 1) = *(source - 2);
                *target = *(source - 1);
                *(target + 1) = *source;
                *(target + 2) = *(source + 1);
                source += 4;
                target += 4;
            }
            while ((count -= 1u) > 0u);
        }
    }

    internal unsafe static  void DecodeBytes(CMD5* a, uint* dest, byte* src, uint nLength)
    {
        if (0u < nLength)
        {
            byte* source = (byte*)((IntPtr)src + 2);
            uint count = ((nLength - 1u >> 2) + 1u);
            uint* target = dest;
            do
            {
                *target = (uint)((((*(source + 1) << 8 | *source) << 8 | *(source - 1)) << 8) | *(source - 2));
                target += 1;
                source += 4;
            }
            while ((count -= 1u) > 0u);
        }
    }

    /// <summary>
    /// Splits a color value with red in the low byte, green next and blue third, then scales each
    /// to its maximum with integer division: 0x00FF8000 with all maxima 31 gives red 0, green
    /// 128·31/255 = 15 and blue 31.
    /// </summary>
    internal unsafe static  void ConvertRGBToDevice(uint rgb, int* blue, int maxblue, int* green, int maxgreen, int* red, int maxred)
    {
        *red = (int)((byte)rgb) * maxred / 255;
        *green = (int)((byte)((ushort)rgb >> 8)) * maxgreen / 255;
        *blue = (int)((byte)(rgb >> 16)) * maxblue / 255;
    }

    internal unsafe static  int Star(sbyte* s, sbyte* p)
    {
        // Tries a match at the whole string first, which also covers an empty s.
        if (wildmat(s, p) != 0)
        {
            return 1;
        }
        // Then tries every later suffix; for "abc" that is "bc" and then "c", and the empty tail
        // at the end is skipped.
        while (*s != 0)
        {
            s += 1;
            if (*s != 0 && wildmat(s, p) != 0)
            {
                return 1;
            }
        }
        return 0;
    }

    internal static int check_serialnumber()
    {
        // Always returns 0.
        return 0;
    }

    internal static int GetRandom(int min, int max)
    {
        // Picks from min to max inclusive: min 1 and max 6 gives rand() % 6 + 1, so 1 to 6.
        return rand() % (max - min + 1) + min;
    }

    internal unsafe static  sbyte* GetFileNameFromPath(sbyte* filename)
    {
        // Returns the text after the last character code 92, or the whole string when that
        // character is absent; the result points into the caller's buffer.
        sbyte* separator = strrchr(filename, 92);
        if (separator != null)
        {
            return (sbyte*)((IntPtr)separator + 1);
        }
        return filename;
    }

    internal unsafe static  void PlaySoundEvent(int Event)
    {
        // Each event owns a 4-byte string slot starting at offset 464 of the app object: event 0
        // uses 464 and event 11 uses 508.
        int offset = Event * 4 + 464;
        CWinApp* app = *(CWinApp**)((IntPtr)AfxGetModuleState() + 4);
        // An empty string, whose first character is 0, plays nothing.
        if (StringGetAt((CSimpleStringT*)((IntPtr)app + offset), 0) != 0)
        {
            if (Event == 11)
            {
                // Event 11 reads the same slot at 508 as the general path would but plays it with
                // flag value 131090 instead of 131091.
                PlaySoundW(StringGetText((CSimpleStringT*)(*(int*)((IntPtr)AfxGetModuleState() + 4) + 508)), 0, 131090u);
                return;
            }
            CWinApp* currentApp = *(CWinApp**)((IntPtr)AfxGetModuleState() + 4);
            PlaySoundW(StringGetText((CSimpleStringT*)((IntPtr)currentApp + offset)), 0, 131091u);
        }
    }

    internal unsafe static  void NoMemoryMessage()
    {
        ErrorResBox(0, 12u);
    }

    internal unsafe static  HPALETTE__* CreateDIBPalette(tagBITMAPINFO* lpbmi, int* lpiNumColors)
    {
        HPALETTE__* palette = null;
        // Reads the header's bit count at byte 14 of the BITMAPINFO; only 8 or fewer bits per
        // pixel carry a color table here.
        ushort bitCount = *(ushort*)((IntPtr)lpbmi + 14);
        int numColors;
        if (bitCount <= 8u)
        {
            // 8 bits give 256 colors, 4 give 16 and 1 gives 2; deeper bitmaps report 0 colors and
            // get a null palette.
            numColors = 1 << bitCount;
            *lpiNumColors = numColors;
        }
        else
        {
            *lpiNumColors = 0;
            numColors = 0;
        }
        if (numColors != 0)
        {
            // Reserves 4 bytes per color plus 8 for the palette header.
            void* hMem = GlobalAlloc(66u, (uint)(numColors * 4 + 8));
            // The locked block is filled with version 768 and the entry count before the entries.
            tagLOGPALETTE* logPalette = (tagLOGPALETTE*)GlobalLock(hMem);
            *(short*)logPalette = 768;
            *(short*)((IntPtr)logPalette + 2) = (short)(*lpiNumColors);
            int index = 0;
            if (0 < *lpiNumColors)
            {
                // The color table starts at byte 40, so quad points at the green byte with blue
                // before it and red after; each entry is written red, green, blue and a zero flag
                // byte.
                byte* entry = (byte*)((IntPtr)logPalette + 5);
                byte* quad = (byte*)((IntPtr)lpbmi + 41);

                do
                {
                    *(entry - 1) = *(quad + 1);
                    *entry = *quad;
                    *(entry + 1) = *(quad - 1);
                    *(entry + 2) = 0;
                    index++;
                    quad += 4;
                    entry += 4;
                }
                while (index < *lpiNumColors);
            }
            // The block is unlocked and freed right after the palette is created, and the handle
            // is returned to the caller.
            palette = CreatePalette(logPalette);
            GlobalUnlock(hMem);
            GlobalFree(hMem);
        }
        return palette;
    }

    internal unsafe static  CMisc* ConstructMisc(CMisc* a)
    {
        return a;
    }

    internal unsafe static  void DestroyMisc(CMisc* a)
    {
    }

    internal unsafe static  void DotsToCommas(CStringT* sValue)
    {
        // Rewrites the string in place, re-reading the length on every pass.
        for (int i = 0; i < StringGetLength((CSimpleStringT*)sValue); i = i+ 1)
        {
            if (StringGetAt((CSimpleStringT*)sValue, i) == '.')
            {
                StringSetAt((CSimpleStringT*)sValue, i, ',');
            }
        }
    }

    internal unsafe static  void CommasToDots(CStringT* sValue)
    {
        for (int i = 0; i < StringGetLength((CSimpleStringT*)sValue); i = i + 1)
        {
            if (StringGetAt((CSimpleStringT*)sValue, i) == ',')
            {
                StringSetAt((CSimpleStringT*)sValue, i, '.');
            }
        }
    }

    /// <summary>
    /// Deletes in place every character whose low byte is below 127 and not alphanumeric, so "a-b"
    /// becomes "ab"; only the low byte is tested, so wider characters are judged by it.
    /// </summary>
    internal unsafe static  void RemoveNonAlphanumerics(CStringT* sString)
    {
        int i = 0;
        while (i < StringGetLength((CSimpleStringT*)sString))
        {
            if (isalnum((byte)StringGetAt((CSimpleStringT*)sString, i)) == 0 && (byte)StringGetAt((CSimpleStringT*)sString, i) < 127u)
            {
                // The index is not advanced after a deletion, because the next character has moved
                // into position i.
                StringDelete(sString, i, 1);
            }
            else
            {
                i = i + 1;
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static  bool StringsDiffer(CStringT* str1, char* psz2)
    {
        return StringCompare(str1, psz2) != 0;
    }

    internal unsafe static  fd* ClearFdPointer(fd* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static  IShellLinkW* GetShellLink(CComPtr<IShellLinkW>* a)
    {
        // Reads the stored interface pointer directly; no AddRef call is made.
        return *(IShellLinkW**)a;
    }

    internal unsafe static  IShellLinkW** GetShellLinkAddress(CComPtr<IShellLinkW>* a)
    {
        return (IShellLinkW**)a;
    }

    internal unsafe static  _NoAddRefReleaseOnCComPtr<IShellLinkW>* GetShellLinkAccessor(CComPtr<IShellLinkW>* a)
    {
        return *(_NoAddRefReleaseOnCComPtr<IShellLinkW>**)a;
    }

    internal unsafe static  fj* DereferenceFi(fi* a)
    {
        // Returns the pointer stored at the start of a.
        return *(fj**)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static  bool StringsEqual(CStringT* str1, CStringT* str2)
    {
        return StringCompare(str1, StringGetText((CSimpleStringT*)str2)) == 0;
    }

    internal unsafe static  CComPtr<IShellLinkW>* ClearShellLinkPointer(CComPtr<IShellLinkW>* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static  ff* ClearFfPointer(ff* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static  fi* ClearFiPointer(fi* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static  int GradientFillDC(CDC* a, _TRIVERTEX* pVertices, uint nVertices, void* pMesh, uint nMeshElements, uint dwMode)
    {
        return GradientFill(*(int*)((IntPtr)a + 4), pVertices, nVertices, pMesh, nMeshElements, dwMode);
    }

    internal unsafe static  int AssignSystemTime(COleDateTime* a, _SYSTEMTIME* systimeSrc)
    {
        // Converts into the double stored at the start of the date object; the status field at
        // offset 8 is not changed.
        return ConvertSystemTimeToVariantTime(systimeSrc, (double*)a);
    }

    internal unsafe static  HWND__* GetSafeHwnd(CWnd* a)
    {
        HWND__* result;
        if (a == null)
        {
            result = null;
        }
        else
        {
            result = *(HWND__**)((IntPtr)a + 32);
        }
        return result;
    }

    internal unsafe static  int AddString(CStringArray* a, CStringT* newElement)
    {
        int index = *(int*)((IntPtr)a + 8);
        StringArraySetAtGrow(a, index, newElement);
        return index;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static  bool GetAsSystemTime(COleDateTime* a, _SYSTEMTIME* sysTime)
    {
        // Succeeds only when the status int at offset 8 is zero and the conversion succeeds; a
        // nonzero status skips the conversion entirely.
        return *(int*)((IntPtr)a + 8) == 0 && VariantTimeToSystemTime(*(double*)a, sysTime) != 0;
    }

    internal unsafe static  COleDateTime.DateTimeStatus GetDateTimeStatus(COleDateTime* a)
    {
        // The status is the int at offset 8, cast to the enum as stored.
        return (COleDateTime.DateTimeStatus)(*(int*)((IntPtr)a + 8));
    }

    internal unsafe static  CComBSTR* InitBstr(CComBSTR* a)
    {
        *(int*)a = 0;
        return a;
    }

    internal unsafe static  void FreeBstr(CComBSTR* a)
    {
        // Frees the string held in the first 4 bytes through SysFreeString.
        SysFreeString(*(int*)a);
    }

    internal unsafe static  char** GetBstrAddress(CComBSTR* a)
    {
        return (char**)a;
    }

    internal unsafe static  char* GetBstr(CComBSTR* a)
    {
        return (char*)(*(int*)a);
    }

    internal unsafe static  uint GetTempFileName(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName)
    {
        return GetTempFileNameW(lpPathName, lpPrefixString, uUnique, lpTempFileName);
    }

    internal unsafe static  int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }

    internal unsafe static  CGdiObject* SelectGdiObject(CDC* a, CGdiObject* pObject)
    {
        void* handle;
        // The object's handle is read at offset 4; a null object selects a null handle into the
        // device context.
        if (pObject == null)
        {
            handle = null;
        }
        else
        {
            handle = *(void**)((IntPtr)pObject + 4);
        }
        return DCSelectGdiObject(*(int*)((IntPtr)a + 4), handle);
    }

    internal unsafe static  uint RealizeDCPalette(CDC* a)
    {
        return RealizePalette(*(int*)((IntPtr)a + 4));
    }

    internal unsafe static  int UnlockResource(void* a)
    {
        // Returns 0 and ignores a.
        return 0;
    }

    internal unsafe static  HINSTANCE__* AfxGetInstanceHandle()
    {
        // The instance handle is the pointer at offset 8 of the module state.
        return *(HINSTANCE__**)((IntPtr)AfxGetModuleState() + 8);
    }

    internal unsafe static  int AddComboString(CComboBox* a, char* lpszString)
    {
        // Sends message 323 with the string pointer as lParam and returns the reply.
        return SendMessageW(*(int*)((IntPtr)a + 32), 323u, 0u, lpszString);
    }

    internal unsafe static  sbyte* strrchr(sbyte* _Str, int _Ch)
    {
        return FindLastCharacter(_Str, _Ch);
    }

    internal unsafe static  CTime* SetTime(CTime* a, long time)
    {
        *(long*)a = time;
        return a;
    }

    internal unsafe static  CTime* SetCurrentTime(CTime* a)
    {
        *(long*)a = _time64(null);
        return a;
    }

    internal unsafe static  char* wcschr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
    {
        return FindWideCharacter(_Str, _Ch);
    }

    internal unsafe static  int CreatePenObject(CPen* a, int nPenStyle, int nWidth, uint crColor)
    {
        return GdiObjectAttach((CGdiObject*)a, (void*)CreatePen(nPenStyle, nWidth, crColor));
    }

    internal unsafe static  int StretchBltDC(CDC* a, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop)
    {
        HDC__* sourceDC;
        // A null source device context is passed to StretchBlt as a null handle.
        if (pSrcDC == null)
        {
            sourceDC = null;
        }
        else
        {
            sourceDC = *(HDC__**)((IntPtr)pSrcDC + 4);
        }
        return StretchBlt(*(int*)((IntPtr)a + 4), x, y, nWidth, nHeight, sourceDC, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
    }

    internal unsafe static  void DeviceToLogical(CDC* a, tagPOINT* lpPoints, int nCount)
    {
        // Converts through the handle at offset 8; GetDCMapMode reads the same handle.
        DPtoLP(*(int*)((IntPtr)a + 8), lpPoints, nCount);
    }

    internal unsafe static  int GetDCMapMode(CDC* a)
    {
        return GetMapMode(*(int*)((IntPtr)a + 8));
    }

    internal unsafe static  int ShowMessageBox(CWnd* a, char* lpszText, char* lpszCaption, uint nType)
    {
        return WndMessageBox(a, lpszText, lpszCaption, nType);
    }

    internal unsafe static  int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }
}
