using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Quanorel.Hitbase.DataBaseEngine
{
    /// <summary>
    /// A CD archive file: an XML list of CDs. While it is open exclusively, no one else can open the
    /// file until Close.
    /// </summary>
    public class DataBase
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(List<CD>), new XmlRootAttribute("CDs"));

        private FileStream file;

        private List<CD> cds = new List<CD>();

        public IEnumerable<CD> CDs
        {
            get { return cds; }
        }

        public void Open(string name, bool bExclusive, bool bReadOnly)
        {
            file = new FileStream(name, FileMode.Open, bReadOnly ? FileAccess.Read : FileAccess.ReadWrite, bExclusive ? FileShare.None : FileShare.ReadWrite);
            cds = (List<CD>)serializer.Deserialize(file);
        }

        public CD GetCDByIdentity(string identity)
        {
            return cds.Find(cd => cd.Identity == identity);
        }

        public void Close()
        {
            file?.Dispose();
            file = null;
        }
    }
}
