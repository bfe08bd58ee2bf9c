/*
 * Checks how CCDArchive looks up discs in archive files and answers its configuration queries, and
 * checks the native roots that keep managed objects alive. The lookup tests write an XML list of
 * CDs to a temp file, point an active ARCHIVE_FILE config at it and call the file search through a
 * small subclass. The lookup reads the field mask and sampler options from the shared
 * Settings.Current, so each test sets the values it needs and puts changed ones back. The
 * configuration test fills and then clears the shared CDArchives list.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Quanorel.Hitbase.Configuration;
using Quanorel.Hitbase.DataBaseEngine;
using Xunit;

public class CDArchiveTests
{
    /// <summary>
    /// Calls the file search with fresh canceled and error counters, both starting at 0; their
    /// values after the call are not checked.
    /// </summary>
    private class ArchiveLookup : CCDArchive
    {
        public bool Search(CDArchiveConfig archive, CD cd)
        {
            int canceled = 0, error = 0;
            return SearchCDInCDArchiveFile(archive, cd, ref canceled, ref error);
        }
    }

    /// <summary>
    /// Every field gets a distinct value, and each track's fields are built from its title, so an
    /// assertion can tell which values came from the archive. ID 7 and Bpm 120 are fixed.
    /// </summary>
    private static CD Disc(string identity, string artist, bool sampler, params string[] titles)
    {
        CD cd = new CD { ID = 7, Identity = identity, Artist = artist, Title = artist + " album", Composer = "composer", Sampler = sampler, Category = "Rock", Medium = "CD", Comment = "comment" };
        foreach (string title in titles)
        {
            cd.Tracks.Add(new Track { Artist = title + " artist", Composer = title + " composer", Title = title, Bpm = 120, Comment = title + " comment", Lyrics = title + " lyrics" });
        }
        return cd;
    }

    /// <summary>
    /// The disc to be filled in. Identity is what the archive discs differ by in these tests.
    /// Artist, category and every track field read "old" or 1, so a field the search leaves alone
    /// is easy to spot; Medium and Comment stay null.
    /// </summary>
    private static CD Empty(string identity, int tracks)
    {
        CD cd = new CD { Identity = identity, Artist = "old", Category = "old" };
        for (int i = 0; i < tracks; i++)
        {
            cd.Tracks.Add(new Track { Artist = "old", Title = "old", Bpm = 1, Comment = "old", Lyrics = "old" });
        }
        return cd;
    }

    /// <summary>
    /// Serializes the discs as an XML list with root element CDs into a new temp file. Returns an
    /// active ARCHIVE_FILE config that names that file.
    /// </summary>
    private static CDArchiveConfig WriteArchive(params CD[] cds)
    {
        string path = Path.GetTempFileName();
        using (FileStream file = File.Create(path))
        {
            new XmlSerializer(typeof(List<CD>), new XmlRootAttribute("CDs")).Serialize(file, new List<CD>(cds));
        }
        return new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_FILE, ArchiveName = path };
    }

    [Fact]
    public void SearchCDInCDArchiveFile_CopiesTheFoundDiscPerFieldsAndSamplerSettings()
    {
        CDArchiveConfig archive = WriteArchive(Disc("id-1", "Band", false, "One", "Two"), Disc("id-2", "Various", true, "Hit"));
        // The search reads these shared settings, so they are set explicitly first. Only BPM and
        // CATEGORY are selected.
        Settings.Current.SamplerUseFixedArtist = false;
        Settings.Current.CDArchiveFields = CDArchiveFields.ARCHIVE_FIELDS_BPM | CDArchiveFields.ARCHIVE_FIELDS_CATEGORY;

        CD cd = Empty("id-1", 3);
        Assert.True(new ArchiveLookup().Search(archive, cd));
        // Artist, title and composer of the disc are copied even though the mask has no bit for
        // them.
        Assert.Equal(new[] { "Band", "Band album", "composer" }, new[] { cd.Artist, cd.Title, cd.Composer });
        // The archive disc has two tracks and the local one has three, so only the first two
        // titles are overwritten and the third keeps "old".
        Assert.Equal(new[] { "One", "Two", "old" }, cd.Tracks.ConvertAll(t => t.Title));
        Assert.Equal("One composer", cd.Tracks[0].Composer);
        // Track artists stay untouched on a disc that is not a sampler, while the track composer
        // is copied without a flag.
        Assert.Equal("old", cd.Tracks[0].Artist);
        Assert.Equal(120, cd.Tracks[1].Bpm);
        // Track comment, lyrics, medium and disc comment are not in the mask, so they keep their
        // old or null values. Category is in the mask, so it becomes Rock.
        Assert.Equal("old", cd.Tracks[1].Comment);
        Assert.Equal("old", cd.Tracks[1].Lyrics);
        Assert.Equal("Rock", cd.Category);
        Assert.Null(cd.Medium);
        Assert.Null(cd.Comment);

        // Second lookup: a sampler with the fixed artist option on. The mask now selects track
        // comment, lyrics, medium and comment, but not BPM or category.
        Settings.Current.SamplerUseFixedArtist = true;
        Settings.Current.SamplerFixedArtistText = "Various Artists";
        Settings.Current.CDArchiveFields = CDArchiveFields.ARCHIVE_FIELDS_TRACK_COMMENT | CDArchiveFields.ARCHIVE_FIELDS_LYRICS | CDArchiveFields.ARCHIVE_FIELDS_MEDIUM | CDArchiveFields.ARCHIVE_FIELDS_COMMENT;
        CD sampler = Empty("id-2", 1);
        Assert.True(new ArchiveLookup().Search(archive, sampler));
        // The fixed text replaces the stored disc artist "Various", and each sampler track gets
        // its own artist copied. Bpm stays 1 and category stays old because their bits are now
        // off.
        Assert.Equal("Various Artists", sampler.Artist);
        Assert.Equal("Hit artist", sampler.Tracks[0].Artist);
        Assert.Equal(1, sampler.Tracks[0].Bpm);
        Assert.Equal(new[] { "Hit comment", "Hit lyrics", "CD", "comment", "old" }, new[] { sampler.Tracks[0].Comment, sampler.Tracks[0].Lyrics, sampler.Medium, sampler.Comment, sampler.Category });
        // Put back because other tests read the same shared Settings instance.
        Settings.Current.SamplerUseFixedArtist = false;
    }

    [Fact]
    public void SearchCDInCDArchiveFile_NoMatchLeavesTheDiscAndReleasesTheFile()
    {
        CDArchiveConfig archive = WriteArchive(Disc("id-1", "Band", false, "One"));
        // id-9 matches no disc in the archive, so the search returns false and changes no field.
        CD cd = Empty("id-9", 1);
        Assert.False(new ArchiveLookup().Search(archive, cd));
        Assert.Equal("old", cd.Artist);
        Assert.Equal("old", cd.Tracks[0].Title);

        // The exclusive open succeeds only if the earlier search closed the file. While the file
        // is held, the search throws an IOException instead of returning false; once it is closed,
        // the search works again.
        DataBase again = new DataBase();
        again.Open(archive.ArchiveName, bExclusive: true, bReadOnly: false);
        Assert.Throws<IOException>(() => new ArchiveLookup().Search(archive, cd));
        again.Close();
        Assert.False(new ArchiveLookup().Search(archive, cd));
    }

    [Fact]
    public void ArchiveQueries_FollowActiveTypesAndListOrder()
    {
        CCDArchive archive = new CCDArchive();
        List<CDArchiveConfig> archives = Settings.Current.CDArchives;
        archives.Clear();
        // With no configs every flag query gives 0, the name queries give an empty string and the
        // type query gives -1.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { archive.IsArchiveActive(), archive.IsSearchableArchivAvailable(), archive.IsUploadableArchivAvailable(), archive.IsSearchableArchivAutoSearch() });
        Assert.Equal("", archive.GetSearchableArchivName());
        Assert.Equal((CDArchiveType)(-1), archive.GetSearchableArchivType());
        Assert.Equal("", archive.GetBrowseableOnlineArchiv());

        // List order is what this test checks. An inactive online archive that would qualify for
        // everything comes first, so the queries must pass over it and pick later active entries.
        CDArchiveConfig inactive = new CDArchiveConfig { Active = false, Type = CDArchiveType.ARCHIVE_ONLINE_OPENMP, ArchiveName = "inactive", Upload = true, AutoSearch = true };
        archives.Add(inactive);
        archives.Add(new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS, ArchiveName = "service", Upload = true });
        archives.Add(new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_FILE, ArchiveName = "file", AutoSearch = true });
        archives.Add(new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_ONLINE_OPENMP, ArchiveName = "online" });
        archives.Add(new CDArchiveConfig { Active = true, Type = (CDArchiveType)4, ArchiveName = "other" });
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { archive.IsArchiveActive(), archive.IsSearchableArchivAvailable(), archive.IsUploadableArchivAvailable(), archive.IsSearchableArchivAutoSearch() });
        // service is the first active searchable entry, so its name and type are returned. online
        // is the only active ARCHIVE_ONLINE_OPENMP entry, so it is the browseable one.
        Assert.Equal("service", archive.GetSearchableArchivName());
        Assert.Equal(CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS, archive.GetSearchableArchivType());
        Assert.Equal("online", archive.GetBrowseableOnlineArchiv());
        // IsArchiveBrowseable looks at the type alone. The inactive OPENMP entry counts; the file
        // entry and the type 4 entry do not.
        Assert.True(archive.IsArchiveBrowseable(inactive));
        Assert.False(archive.IsArchiveBrowseable(archives[2]));
        Assert.False(archive.IsArchiveBrowseable(archives[4]));

        // What remains is the inactive entry and the active type 4 entry. Something is active, but
        // type 4 is neither searchable nor uploadable, and the inactive entry's Upload and
        // AutoSearch flags are ignored.
        archives.RemoveRange(1, 3);
        Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { archive.IsArchiveActive(), archive.IsSearchableArchivAvailable(), archive.IsUploadableArchivAvailable(), archive.IsSearchableArchivAutoSearch() });
        // Emptied so other code reading the shared list does not see these entries.
        archives.Clear();
    }

    [Fact]
    public unsafe void ManagedRoots_HoldTheirObjectsUntilDestructed()
    {
        Condition condition = new Condition();
        SortFieldCollection sortFields = new SortFieldCollection();
        DataBase dataBase = new DataBase();
        // Each root lives in 8 bytes of native memory from AllocateMemory. Right after
        // construction it holds no object.
        ConditionRoot* conditionRoot = Module1.ConditionRootConstruct((ConditionRoot*)Module1.AllocateMemory(8u));
        SortFieldsRoot* sortRoot = Module1.SortFieldsRootConstruct((SortFieldsRoot*)Module1.AllocateMemory(8u));
        DataBaseRoot* dataBaseRoot = Module1.DataBaseRootConstruct((DataBaseRoot*)Module1.AllocateMemory(8u));
        Assert.Null(Module1.ConditionRootGet(conditionRoot));

        // Assign stores the managed object. After that, Get and Deref both return that same
        // instance.
        Module1.ConditionRootAssign(conditionRoot, condition);
        Module1.SortFieldsRootAssign(sortRoot, sortFields);
        Module1.DataBaseRootAssign(dataBaseRoot, dataBase);
        Assert.Same(condition, Module1.ConditionRootGet(conditionRoot));
        Assert.Same(condition, Module1.ConditionRootDeref(conditionRoot));
        Assert.Same(sortFields, Module1.SortFieldsRootGet(sortRoot));
        Assert.Same(sortFields, Module1.SortFieldsRootDeref(sortRoot));
        Assert.Same(dataBase, Module1.DataBaseRootGet(dataBaseRoot));
        Assert.Same(dataBase, Module1.DataBaseRootDeref(dataBaseRoot));

        Module1.ConditionRootDestruct(conditionRoot);
        Module1.SortFieldsRootDestruct(sortRoot);
        Module1.DataBaseRootDestruct(dataBaseRoot);
        // Destruct leaves each root's 8 bytes reading zero. The three values are summed so that
        // one assertion covers all of them.
        Assert.Equal(0L, *(long*)conditionRoot + *(long*)sortRoot + *(long*)dataBaseRoot);
    }
}
