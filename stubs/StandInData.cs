// Stand-in data shared by the stubs of this folder: the print client and the print servers that
// can't be had here answer from iPrintStandIn.xml, and jobs are spooled to spool/, both in the
// program's folder.
using System.IO;
using System.Xml.Linq;

namespace iPrint
{
    internal static class StandInData
    {
        private static XDocument _document;

        public static string Folder
        {
            get { return Path.GetDirectoryName(typeof(StandInData).Assembly.Location); }
        }

        public static XElement Root
        {
            get
            {
                if (_document == null)
                {
                    _document = XDocument.Load(Path.Combine(Folder, "iPrintStandIn.xml"));
                }
                return _document.Root;
            }
        }

        public static string SpoolFolder
        {
            get { return Path.Combine(Folder, "spool"); }
        }
    }
}
