using System.Collections.Generic;

namespace Quanorel.Hitbase.DataBaseEngine
{
    /// <summary>
    /// A disc and its tracks, as an archive stores it.
    /// </summary>
    public class CD
    {
        public int ID { get; set; }

        /// <summary>
        /// The disc identity computed from its table of contents; archives are searched by it.
        /// </summary>
        public string Identity { get; set; }

        public string Artist { get; set; }

        public string Title { get; set; }

        public string Composer { get; set; }

        public bool Sampler { get; set; }

        public string Category { get; set; }

        public string Medium { get; set; }

        public string Comment { get; set; }

        public List<Track> Tracks { get; } = new List<Track>();

        public int NumberOfTracks
        {
            get { return Tracks.Count; }
        }
    }

    public class Track
    {
        public string Artist { get; set; }

        public string Composer { get; set; }

        public string Title { get; set; }

        public int Bpm { get; set; }

        public string Comment { get; set; }

        public string Lyrics { get; set; }
    }

    /// <summary>
    /// A search condition; the native GUI keeps it in a GC root.
    /// </summary>
    public class Condition
    {
    }

    /// <summary>
    /// The fields a result is sorted by; the native GUI keeps it in a GC root.
    /// </summary>
    public class SortFieldCollection
    {
    }
}
