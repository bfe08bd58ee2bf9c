using Xunit;

public unsafe class SmokeTests
{
    [Fact]
    public void Smoke()
    {
        var a = (CStringArray*)Module1.AllocateMemory(20);
        Module1.StringArraySetSize(a, 0, -1);
        Assert.Equal(0, Module1.GetStringCount(a));
        Assert.Equal(1, Module1.IsPowerOfTwo(2));
    }
}
