// Stand-in for the C++ runtime's unwind helper: it calls the deleter it is given with the object.
internal partial class Module1
{
    internal unsafe static void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDtor, void* pThis)
    {
        pDtor(pThis);
    }
}
