/*
 * Looks up CD metadata and archive settings for a CD-archive feature. The lookup methods each scan
 * Settings.Current.CDArchives in list order and stop at the first active entry that passes their
 * test, so the order of that list decides which archive is reported when several qualify.
 * SearchCDInCDArchiveFile opens an archive database file, finds a CD by its identity and copies
 * names onto the caller's CD, plus optional fields chosen by the CDArchiveFields flags in the
 * settings. Two enums give upload option flags and upload result codes.
 */
using System;
using System.Windows.Forms;
using Quanorel.Hitbase.Configuration;
using Quanorel.Hitbase.DataBaseEngine;
using Quanorel.Hitbase.Miscellaneous;

public class CCDArchive
{
    protected unsafe CUploadDownloadCDsDlg* m_pUploadCDsDlg;

    protected int m_nCurrentLine;

    protected bool m_bVerbose;

    protected bool m_bCDUpdate;

    protected string m_sLastErrorMessage;

    protected DataBase UploadDownloadDataBase;

    protected string m_sUploadCDIdentityCDDB;

    private FormWaitAnimated FormWaitAnimated;

    public string m_sLastDetailMessage;

    public int m_bTransferCanceled;

    /// <summary>
    /// Returns true and overwrites fields of cd when the database named by Archive.ArchiveName
    /// holds a CD with the same Identity; otherwise it returns false and leaves cd as it was. The
    /// database is opened exclusively and writable, and bCanceled and bError are neither read nor
    /// set here.
    /// </summary>
    protected bool SearchCDInCDArchiveFile(CDArchiveConfig Archive, CD cd, ref int bCanceled, ref int bError)
    {
        DataBase dataBase = new DataBase();
        dataBase.Open(Archive.ArchiveName, bExclusive: true, bReadOnly: false);
        CD found = dataBase.GetCDByIdentity(cd.Identity);
        if (found != null)
        {
            found.ID = 0;
            // The database is closed right after the match; the copying below reads only from the
            // found object.
            dataBase.Close();
            cd.Artist = found.Artist;
            cd.Title = found.Title;
            cd.Composer = found.Composer;
            cd.Sampler = found.Sampler;
            // For a sampler, the fixed artist text from the settings replaces the archive's artist
            // when that option is on.
            if (cd.Sampler && Settings.Current.SamplerUseFixedArtist)
            {
                cd.Artist = Settings.Current.SamplerFixedArtistText;
            }
            // The loop runs over found's track count and indexes cd.Tracks with the same index, so
            // cd must have at least as many tracks as the archive entry. Track artists are copied
            // only for samplers, while composer and title are always copied.
            for (int track = 0; track < found.NumberOfTracks; track++)
            {
                if (cd.Sampler)
                {
                    cd.Tracks[track].Artist = found.Tracks[track].Artist;
                }
                cd.Tracks[track].Composer = found.Tracks[track].Composer;
                cd.Tracks[track].Title = found.Tracks[track].Title;
                // Each optional field is copied only when its flag is set in CDArchiveFields; with
                // only BPM and LYRICS set, for example, track comments keep the caller's values.
                if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_BPM) == CDArchiveFields.ARCHIVE_FIELDS_BPM)
                {
                    cd.Tracks[track].Bpm = found.Tracks[track].Bpm;
                }
                if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_TRACK_COMMENT) == CDArchiveFields.ARCHIVE_FIELDS_TRACK_COMMENT)
                {
                    cd.Tracks[track].Comment = found.Tracks[track].Comment;
                }
                if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_LYRICS) == CDArchiveFields.ARCHIVE_FIELDS_LYRICS)
                {
                    cd.Tracks[track].Lyrics = found.Tracks[track].Lyrics;
                }
            }
            if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_CATEGORY) == CDArchiveFields.ARCHIVE_FIELDS_CATEGORY)
            {
                cd.Category = found.Category;
            }
            if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_MEDIUM) == CDArchiveFields.ARCHIVE_FIELDS_MEDIUM)
            {
                cd.Medium = found.Medium;
            }
            if ((Settings.Current.CDArchiveFields & CDArchiveFields.ARCHIVE_FIELDS_COMMENT) == CDArchiveFields.ARCHIVE_FIELDS_COMMENT)
            {
                cd.Comment = found.Comment;
            }
            return true;
        }
        dataBase.Close();
        return false;
    }

    private int UploadCDInCDArchiveFile(CDArchiveConfig Archive, CD cd, ref int bCanceled)
    {
        return 0;
    }

    /// <summary>
    /// Replaces the literal two-character texts backslash-n and backslash-r with "; " and
    /// backslash-t with a space, then collapses a doubled semicolon. For example, a;\nb becomes
    /// "a;; b" and then "a; b".
    /// </summary>
    private void RemoveSpecialChars(ref string line)
    {
        line = line.Replace("\\n", "; ");
        line = line.Replace("\\r", "; ");
        line = line.Replace("\\t", " ");
        line = line.Replace(";;", ";");
    }

    public virtual void UploadDownload(DataBase db)
    {
    }

    public virtual void StartUploadDownload()
    {
    }

    /// <summary>
    /// Returns the name of the first active archive of type ARCHIVE_ONLINE_OPENMP, or an empty
    /// string if none; unlike IsArchiveBrowseable, the web-service type is not matched here.
    /// </summary>
    public string GetBrowseableOnlineArchiv()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active && Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP)
            {
                return Settings.Current.CDArchives[i].ArchiveName;
            }
        }
        return "";
    }

    /// <summary>
    /// Uses the same filter as IsSearchableArchivAvailable and GetSearchableArchivType: the first
    /// active archive of file, online or web-service type. Returns an empty string when none
    /// matches.
    /// </summary>
    public string GetSearchableArchivName()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active && (Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_FILE || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS))
            {
                return Settings.Current.CDArchives[i].ArchiveName;
            }
        }
        return "";
    }

    /// <summary>
    /// Returns 1 if any archive is both marked for upload and active, else 0; the archive type is
    /// not checked.
    /// </summary>
    public int IsUploadableArchivAvailable()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Upload && Settings.Current.CDArchives[i].Active)
            {
                return 1;
            }
        }
        return 0;
    }

    public int IsSearchableArchivAvailable()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active && (Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_FILE || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS))
            {
                return 1;
            }
        }
        return 0;
    }

    public int IsArchiveActive()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns the type of the first searchable archive, or -1 cast to CDArchiveType when none
    /// qualifies, so callers must check for that value before using it.
    /// </summary>
    public CDArchiveType GetSearchableArchivType()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active && (Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_FILE || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS))
            {
                return Settings.Current.CDArchives[i].Type;
            }
        }
        return (CDArchiveType)(-1);
    }

    /// <summary>
    /// Also requires AutoSearch, so an active searchable archive without it is skipped and a later
    /// entry may still match.
    /// </summary>
    public int IsSearchableArchivAutoSearch()
    {
        for (int i = 0; i < Settings.Current.CDArchives.Count; i++)
        {
            if (Settings.Current.CDArchives[i].Active && Settings.Current.CDArchives[i].AutoSearch && (Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_FILE || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP || Settings.Current.CDArchives[i].Type == CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS))
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns true for both online types regardless of the archive's Active flag.
    /// </summary>
    public bool IsArchiveBrowseable(CDArchiveConfig archive)
    {
        if (archive.Type != CDArchiveType.ARCHIVE_ONLINE_OPENMP && archive.Type != CDArchiveType.ARCHIVE_ONLINE_OPENMP_AS_WS)
        {
            return false;
        }
        return true;
    }
}
class CDArchiveLog
{
    public static void AddLog(string str)
    {
        try
        {
        }
        catch (Exception)
        {
        }
    }
}
/// <summary>
/// The values are distinct bits, so the options can be combined; 3 means both verbose and CD
/// update.
/// </summary>
public enum CDArchivUploadOptions
{
    UPLOAD_OPTIONS_VERBOSE = 1,
    UPLOAD_OPTIONS_CD_UPDATE = 2
}
/// <summary>
/// Result codes where 1 means a new CD, 0 means the CD already exists, and the negative values are
/// error codes.
/// </summary>
public enum CDArchivUploadResults
{
    UPLOAD_ARCHIV_NEW_CD = 1,
    UPLOAD_ARCHIV_CD_EXISTS = 0,
    UPLOAD_ARCHIV_ERROR = -1,
    UPLOAD_ARCHIV_CD_ERROR = -2
}
