namespace Quanorel.Hitbase.Configuration
{
    /// <summary>
    /// One CD archive of the archive list: a local archive file or an online archive.
    /// </summary>
    public class CDArchiveConfig
    {
        public bool Active { get; set; }

        public CDArchiveType Type { get; set; }

        public string ArchiveName { get; set; }

        public bool Upload { get; set; }

        public bool AutoSearch { get; set; }
    }

    /// <summary>
    /// The order follows the type combo of the archive dialog, whose index is the type.
    /// </summary>
    public enum CDArchiveType
    {
        ARCHIVE_FILE,
        ARCHIVE_ONLINE_OPENMP,
        ARCHIVE_ONLINE_OPENMP_AS_WS
    }

    /// <summary>
    /// The optional fields that are taken from an archive.
    /// </summary>
    [System.Flags]
    public enum CDArchiveFields
    {
        ARCHIVE_FIELDS_BPM = 1,
        ARCHIVE_FIELDS_TRACK_COMMENT = 2,
        ARCHIVE_FIELDS_LYRICS = 4,
        ARCHIVE_FIELDS_CATEGORY = 8,
        ARCHIVE_FIELDS_MEDIUM = 16,
        ARCHIVE_FIELDS_COMMENT = 32
    }

    /// <summary>
    /// The order follows the time format combo of the misc options page.
    /// </summary>
    public enum TimeFormat
    {
        MinutesSeconds,
        HoursMinutesSeconds
    }
}
