// Stand-in for the printer and job types of the print library's network part (iPrint.Common.Net),
// which can't be had here.
using iPrint.Common.Print;
using iPrintLite;
using System;
using System.Linq;

namespace iPrint.Common.Net
{
    public class IPPPrinter
    {
        /// <summary>
        /// Without a name, the printer is named by the last segment of its URI.
        /// </summary>
        public IPPPrinter(string printerUri, string printerName)
        {
            Uri uri = new Uri(printerUri);
            PrinterUri = printerUri;
            ServerName = uri.Host;
            PrinterName = printerName ?? uri.Segments.Last().Trim('/');
        }

        public string PrinterUri { get; }

        public string ServerName { get; }

        public string PrinterName { get; }

        public string Description { get; set; }

        public string Location { get; set; }

        public string State { get; set; }
    }

    public class IPPPrintJob
    {
        public iPrintFile printDoc;
        public UIPrintOption printOption;

        /// <summary>
        /// Given by the printer once the job is accepted.
        /// </summary>
        public int JobId { get; set; }
    }

    public class ServerPrintingOptions
    {
        public int Copies { get; set; }

        public PrintMediaType MediaType { get; set; }

        public bool LandscapeMode { get; set; }

        public bool Duplex { get; set; }

        public bool Color { get; set; }
    }
}
