/*
 * Checks the string table by reflection: it must expose exactly 97 static non-public string
 * properties, each with non-empty text, and a few chosen entries must match their English wording
 * exactly, including format placeholders.
 */
using System.Linq;
using System.Reflection;
using Quanorel.Hitbase.CDUtilities;
using Xunit;

public class StringTableTests
{
    [Fact]
    public void EveryStringHasItsText()
    {
        PropertyInfo[] strings = typeof(StringTable).GetProperties(BindingFlags.Static | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)).ToArray();
        Assert.Equal(97, strings.Length);
        // The property name is the failure message, so an empty entry is reported by name.
        Assert.All(strings, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
        Assert.Equal("Add CD category", StringTable.AddNewCategory);
        Assert.Equal("Artist '{0}' exists already", StringTable.ArtistAlreadyExists);
        Assert.Equal("Transferring fields from all {0} CDSet(s)...", StringTable.TransferFieldsTotal);
        Assert.Equal("Reading result..", StringTable.ReadingResult);
        Assert.StartsWith("There is no undo for this function.\n\nPlease ensure", StringTable.SearchAndReplaceWarning);
    }
}
