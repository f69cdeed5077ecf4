// Stand-in for the print part of the print library (iPrint.Common.Print), which can't be had here:
// the server's orientation and media values, a document file on disk and the document types that
// can be printed.
using System.Collections.Generic;
using System.IO;

namespace iPrint.Common.Print
{
    public enum PrintPageOrientation
    {
        PAGE_ORIENTATION_PORTRAIT = 3,
        PAGE_ORIENTATION_LANDSCAPE = 4
    }

    public enum PrintMediaType
    {
        A3 = 0,
        A4 = 1,
        A5 = 2,
        B4 = 3,
        B5 = 4,
        LEGAL = 5,
        LETTER = 6,
        TABLOID = 7
    }

    public class iPrintFile
    {
        public iPrintFile(string path, string mimeType)
        {
            FullPath = Path.GetFullPath(path);
            MimeType = mimeType;
        }

        public string FullPath { get; }

        public string DocName
        {
            get { return Path.GetFileName(FullPath); }
        }

        /// <summary>
        /// The extension with its dot, e.g. ".pdf".
        /// </summary>
        public string Extention
        {
            get { return Path.GetExtension(FullPath); }
        }

        public bool Exists
        {
            get { return File.Exists(FullPath); }
        }

        /// <summary>
        /// Size in bytes.
        /// </summary>
        public long Length
        {
            get { return new FileInfo(FullPath).Length; }
        }

        public string MimeType { get; set; }
    }

    public static class SupportedFileTypes
    {
        private static readonly Dictionary<string, string> _mimeTypes = new Dictionary<string, string>
        {
            { "pdf", "application/pdf" },
            { "txt", "text/plain" },
            { "jpg", "image/jpeg" },
            { "jpeg", "image/jpeg" },
            { "png", "image/png" },
            { "gif", "image/gif" },
            { "bmp", "image/bmp" },
            { "tif", "image/tiff" },
            { "tiff", "image/tiff" }
        };

        /// <summary>
        /// Document type to the key of its icon among the application's resources.
        /// </summary>
        public static Dictionary<string, string> FileIcons { get; } = new Dictionary<string, string>
        {
            { "pdf", "ICON_PDF" },
            { "txt", "ICON_TEXT" },
            { "jpg", "ICON_IMAGE" },
            { "jpeg", "ICON_IMAGE" },
            { "png", "ICON_IMAGE" },
            { "gif", "ICON_IMAGE" },
            { "bmp", "ICON_IMAGE" },
            { "tif", "ICON_IMAGE" },
            { "tiff", "ICON_IMAGE" },
            { "unknown", "ICON_UNKNOWN" }
        };

        /// <summary>
        /// The extension may come with or without its dot.
        /// </summary>
        public static bool IsSupported(string extension)
        {
            return _mimeTypes.ContainsKey(extension.TrimStart('.').ToLower());
        }

        public static string GetMimeType(string type)
        {
            return _mimeTypes[type];
        }
    }
}
