using System;
using Quanorel.Hitbase.Configuration;
using Quanorel.Hitbase.DataBaseEngine;

/// <summary>
/// Looks a disc up by its identity in a CD archive file and prints what the archive holds for it.
/// Usage: ArchiveLookup.exe ARCHIVE-FILE DISC-IDENTITY
/// </summary>
internal class Program
{
    /// <summary>
    /// The caller's part: the archive lookup itself is protected.
    /// </summary>
    private class ArchiveLookup : CCDArchive
    {
        public bool Search(CDArchiveConfig archive, CD cd)
        {
            int canceled = 0, error = 0;
            return SearchCDInCDArchiveFile(archive, cd, ref canceled, ref error);
        }
    }

    private static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: ArchiveLookup.exe ARCHIVE-FILE DISC-IDENTITY");
            return 2;
        }
        CDArchiveConfig archive = new CDArchiveConfig { Active = true, Type = CDArchiveType.ARCHIVE_FILE, ArchiveName = args[0] };
        // A disc in the drive has its track count from its table of contents; 99 is the most a CD has.
        CD cd = new CD { Identity = args[1] };
        for (int i = 0; i < 99; i++)
        {
            cd.Tracks.Add(new Track());
        }
        if (!new ArchiveLookup().Search(archive, cd))
        {
            Console.WriteLine("No disc with identity {0} in {1}.", args[1], args[0]);
            return 1;
        }
        Console.WriteLine("{0} - {1}", cd.Artist, cd.Title);
        for (int i = 0; i < cd.Tracks.Count && cd.Tracks[i].Title != null; i++)
        {
            Console.WriteLine("{0,2}. {1}", i + 1, cd.Tracks[i].Title);
        }
        return 0;
    }
}
