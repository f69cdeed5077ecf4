#region NameSpaces...
using System.Threading.Tasks;
using System.IO;
using System.Windows.Media;
using System.Windows;
using System.Collections.ObjectModel;

using iPrint.Common.Print;
using iPrint.Common.Net;
#endregion

#region iPrintLite...
namespace iPrintLite
{
    public class AddNewItem
    {
        string _caption;
        public string Caption { get => _caption; set => _caption = value; }
        public AddNewItem(string caption) => _caption = caption;
    }
    public class SectionSeperatorItem
    {
        string _caption;
        public string Caption { get => _caption; set => _caption = value; }
        /// <summary>
        /// Always returns the string "False" rather than a bool, so bindings on this property see
        /// the separator as disabled.
        /// </summary>
        public string IsEnabled { get => "False"; }
        public SectionSeperatorItem(string caption) => _caption = caption;
    }
    public static class UIPrinterExt
    {
        /// <summary>
        /// Refresh status of every printer in the collection
        /// </summary>
        /// <param name="printerItems">Collection of printers</param>
        /// <returns>True when completed</returns>
        public static async Task<bool> RefreshAllPrinters(this ObservableCollection<object> printerItems)
        {
            // Each printer is awaited in turn, so one slow printer delays the rest; changing the
            // collection during an await breaks the enumeration.
            foreach (var item in printerItems)
            {
                if (item is UIPrinter printer)
                    await printer.RefreshStatusAsync();
            }
            iPrint.Common.Logging.Logger.Debug("RefreshAllPrinters() : Refreshed all printers.");
            return true;
        }

        /// <summary>
        /// Finds the UI printer object associated with a ipp printer  
        /// </summary>
        /// <param name="printerItems">List of printers to search</param>
        /// <param name="ippPrinter">IPP from which the UI printer item is needed</param>
        /// <returns>Valid object if found, null if not found</returns>
        public static UIPrinter FindPrinter(this ObservableCollection<object> printerItems, IPPPrinter ippPrinter)
        {
            UIPrinter answer = null;
            foreach (var item in printerItems)
            {
                if (item is UIPrinter uiPrinter)
                {
                    // The first printer whose PrinterUri equals the IPP printer's wins; a null
                    // ippPrinter throws here.
                    if (uiPrinter.PrinterUri == ippPrinter.PrinterUri)
                    {
                        answer = uiPrinter;
                        break;
                    }
                }
            }
            return answer;
        }
    }
}
#endregion

#region iPrintLite.Data...
namespace iPrintLite
{
    /// <summary>
    /// Document object displayed in UI
    /// </summary>
    public class PrintDocument : iPrintFile
    {
        #region Members... 
        /// <summary>
        /// Captured at construction, so Application.Current must already exist when a document is
        /// created.
        /// </summary>
        private ResourceDictionary resDictionary = Application.Current.Resources;
        iReturnStatus _printStatus = new iReturnStatus();
        #endregion

        #region Interfaces...
        /// <summary>
        /// Returns true if document is valid
        /// </summary>
        public bool IsValid { get { return Exists; } }
        /// <summary>
        /// returns true of document has a supported type
        /// </summary>
        public bool IsSupported { get { return SupportedFileTypes.IsSupported(Extention); } }
        /// <summary>
        /// Document Name for UI
        /// </summary>
        public string DocumentName 
        {
            get
            {
                // Documents without a name show the localized invalid-file text instead of an
                // empty label.
                if (string.IsNullOrEmpty(DocName))
                    return Localization.Resources.STR_FILENAME_INVALID_FILE;
                return DocName;
            }
        }
        /// <summary>
        /// Document Path for UI
        /// </summary>
        public string DocumentPath { get { return FullPath; } }
        /// <summary>
        /// Document Icon for UI
        /// </summary>
        public ImageSource DocumentIcon { get { if (!Exists) return null; return GetIcon(); } }
        /// <summary>
        /// Document Size for UI
        /// </summary>
        public string DocumentSize { get { if (!Exists) return null; return GetSize(); } }
        /// <summary>
        /// Document Type for UI
        /// </summary>
        public string DocumentType { get { return Extention.TrimStart('.').ToLower(); } }
        /// <summary>
        /// Printing status of the document
        /// </summary>
        public iReturnStatus PrintStatus
        {
            get { return _printStatus; }
            // Only the status is copied into the existing instance, so bindings holding the
            // PrintStatus object stay attached; a null value throws.
            set { _printStatus.SetStatus(value.Status, 0); }
        }
        /// <summary>
        /// Result Message for UI
        /// </summary>
        public string ResultMsg { get { return PrintStatus.Status.GetLocaleMessage(); } }
        /// <summary>
        /// Transient Flag to denote document has completed its printing
        /// </summary>
        public bool IsCompleted { get; set; }
        #endregion

        #region Implementation...
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="docPath">Path of the doc</param>
        public PrintDocument(string docPath) : base(docPath, null) 
        {
            // MimeType is set only for supported types; otherwise it keeps whatever the base
            // constructor left.
            if(IsSupported)
            {
                MimeType = SupportedFileTypes.GetMimeType(DocumentType);
            }            
        }
        /// <summary>
        /// Gets the icon of the document
        /// </summary>
        /// <returns>Image source of the icon for the UI</returns>
        private ImageSource GetIcon()
        {            
            // Unknown extensions fall back to the "unknown" icon key, so FileIcons must contain
            // that key.
            string icon = SupportedFileTypes.FileIcons.ContainsKey(DocumentType) ? SupportedFileTypes.FileIcons[DocumentType] : SupportedFileTypes.FileIcons["unknown"];
            // Yields null when the resource is missing or is not an ImageSource.
            return resDictionary[icon] as ImageSource;
        }
        /// <summary>
        /// Returns the size of the document
        /// </summary>
        /// <returns></returns>
        private string GetSize()
        {
            string[] units = {
                Localization.Resources.STR_FILESIZE_UNIT_BYTE,
                Localization.Resources.STR_FILESIZE_UNIT_KB,
                Localization.Resources.STR_FILESIZE_UNIT_MB,
                Localization.Resources.STR_FILESIZE_UNIT_GB,
                Localization.Resources.STR_FILESIZE_UNIT_TB
            };
            double l = Length;
            int i = 0;
            // Divides by 1024 until the value is below 1024 or the TB unit is reached, e.g. 1536
            // gives 1.5 KB. Sizes beyond that stay in TB, e.g. 2048 TB.
            for (; l >= 1024 && i < units.Length - 1; i++, l /= 1024);
            // Up to two decimals with trailing zeros dropped, e.g. 1536000 bytes gives "1.46 MB".
            return string.Format("{0:0.##} {1}", l, units[i]);
        }
        #endregion
    }
}
#endregion
