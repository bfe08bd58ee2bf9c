/*
 * Holds every user option as a plain property on one shared object, grouped by the option page
 * that edits it. Settings.Current is created once when the type is initialized and is never
 * replaced, and CDArchives is a get-only list, so callers change the list's contents instead of
 * swapping it. Any code reading Settings.Current sees a change made anywhere else at once, so code
 * that sets a value for its own use has to put it back. Until set, booleans are false, numbers are
 * 0 and strings are null.
 */
using System.Collections.Generic;

namespace Quanorel.Hitbase.Configuration
{
    /// <summary>
    /// The program's settings. Settings.Current is the one instance that the option pages and the
    /// CD archive read and write.
    /// </summary>
    public class Settings
    {
        public static Settings Current { get; } = new Settings();

        /// <summary>
        /// The archive queries walk this list in order and take the first active entry that
        /// qualifies, so an entry's position decides which archive is used for search, upload and
        /// browsing.
        /// </summary>
        public List<CDArchiveConfig> CDArchives { get; } = new List<CDArchiveConfig>();

        /// <summary>
        /// A flags value for the CD archive lookup: a field guarded by a bit is copied only when
        /// that bit is set. The archive tests expect artist, title, composer, track titles and
        /// track composers to be copied whatever the mask says.
        /// </summary>
        public CDArchiveFields CDArchiveFields { get; set; }

        // Database page
        public bool AutoBackup { get; set; }
        public string AutoBackupDirectory { get; set; }
        public bool ShowOnlyUsedCodes { get; set; }
        public bool AutoSaveCDs { get; set; }
        public bool AutoDateToday { get; set; }
        /// <summary>
        /// When true, a sampler found in an archive gets SamplerFixedArtistText as its artist
        /// instead of the stored one, while its tracks keep their own artists.
        /// </summary>
        public bool SamplerUseFixedArtist { get; set; }
        public string SamplerFixedArtistText { get; set; }
        public bool NoDuplicateArchiveNumbers { get; set; }
        public bool FreeArchiveNumberSearchWithGaps { get; set; }
        public int AdjustSpelling { get; set; }
        public int ArtistDisplay { get; set; }
        public bool AutoCompleteArtist { get; set; }
        public bool AutoCompleteCDTitle { get; set; }
        public bool AutoCompleteTrackname { get; set; }
        public bool SortArchiveNumberNumeric { get; set; }

        // Misc page
        public bool ShowSplashScreen { get; set; }
        public bool AutoCheckNewVersion { get; set; }
        public bool AutoCheckAnnouncement { get; set; }
        public string DefaultCDCoverPath { get; set; }
        public bool UseMCI { get; set; }
        public bool DisableCDText { get; set; }
        public bool DisableScreenSaver { get; set; }
        public TimeFormat TimeFormat { get; set; }

        // Symbols page: one bit per symbol
        public int ShowSymbol { get; set; }
        public bool SymbolInTaskbar { get; set; }

        // CD archives page
        public bool DontSearchDataCDsInCDArchive { get; set; }
        public bool AutoInsertQueue { get; set; }
        public bool AutoSearchCover { get; set; }
        public bool AutoSearchLyrics { get; set; }

        // Play page
        public bool ScrobbleActive { get; set; }
        public bool PartyModusEnablePassword { get; set; }
        public string PartyModusPassword { get; set; }
        public bool PartyModeAllowPlayNext { get; set; }
        public bool PartyModeAllowPlayLast { get; set; }

        // Sounds page: the combo indexes
        public int VirtualCDOutputDevice { get; set; }
        public int UseID3Version { get; set; }
        public int VirtualCDBufferSize { get; set; }
        public int OutputDevice { get; set; }
        public int OutputDevicePreListen { get; set; }
        public bool DetectTrackInfoFromFilename { get; set; }
        public string DetectTrackInfoDelimiter { get; set; }
        public bool DeleteLeadingNumbers { get; set; }
    }
}
