// Stand-in for the print library's communicator (iPrint.Common.Net.iPrintCommunicator) and the
// print servers behind it, which can't be had here. It answers from the Server entries of
// iPrintStandIn.xml and spools each accepted job to spool/<server>/<printer>/ in the program's
// folder, with a line in jobs.txt there.
using iPrint.Common.Print;
using iPrintLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace iPrint.Common.Net
{
    /// <summary>
    /// Every server call finds its server entry through FindServer and returns a task that is
    /// already complete. Printer status and printing also go through CheckPrinter. CheckPrinter
    /// reads the profile held in the context, so whatever profile is set there decides whether
    /// secured printers pass. GetCurrent creates one instance on first use and hands out that same
    /// instance afterwards, so the context is shared by every caller in the process.
    /// </summary>
    public class iPrintCommunicator
    {
        private static iPrintCommunicator _current;
        private readonly iPrintContext _context = new iPrintContext();

        public static iPrintCommunicator GetCurrent()
        {
            if (_current == null)
            {
                _current = new iPrintCommunicator();
            }
            return _current;
        }

        public iPrintContext GetContext()
        {
            return _context;
        }

        public Task<iReturnStatus> RESTServerLogin(string serverAddress, string userName, string password)
        {
            XElement server;
            iReturnStatus status = FindServer(serverAddress, out server);
            if (status.IsSuccess && !IsUser(server, userName, password, false))
            {
                status.SetStatus(iStatus.AUTHENTICATION_FAILED);
            }
            return Task.FromResult(status);
        }

        public Task<iReturnStatus> RESTCheckServerMobileEnabled(string serverAddress)
        {
            XElement server;
            return Task.FromResult(FindServer(serverAddress, out server));
        }

        public Task<iReturnStatus> RESTGetPrinterListFromServer(string serverAddress, List<IPPPrinter> printerList)
        {
            XElement server;
            iReturnStatus status = FindServer(serverAddress, out server);
            if (status.IsSuccess)
            {
                foreach (XElement printer in server.Elements("Printer"))
                {
                    string printerName = (string)printer.Attribute("Name");
                    printerList.Add(new IPPPrinter(string.Format("ipp://{0}/ipp/{1}", (string)server.Attribute("Name"), printerName), printerName)
                    {
                        Description = (string)printer.Attribute("Description"),
                        Location = (string)printer.Attribute("Location")
                    });
                }
            }
            return Task.FromResult(status);
        }

        public Task<iReturnStatus> RESTGetPrintingOptions(string hostAddressOrName, ServerPrintingOptions printingOptions)
        {
            XElement server;
            iReturnStatus status = FindServer(hostAddressOrName, out server);
            if (status.IsSuccess)
            {
                printingOptions.Copies = (int)server.Attribute("Copies");
                printingOptions.MediaType = (PrintMediaType)Enum.Parse(typeof(PrintMediaType), (string)server.Attribute("MediaType"));
                printingOptions.LandscapeMode = (bool)server.Attribute("Landscape");
                printingOptions.Duplex = (bool)server.Attribute("Duplex");
                printingOptions.Color = (bool)server.Attribute("Color");
            }
            return Task.FromResult(status);
        }

        public Task<iReturnStatus> IPPGetPrinterStatusAsync(IPPPrinter ippPrinter)
        {
            return Task.FromResult(CheckPrinter(ippPrinter));
        }

        /// <summary>
        /// An unreadable document throws to the caller. The job id is one more than the jobs
        /// already spooled for the printer.
        /// </summary>
        public Task<iReturnStatus> PrintToPrinter(IPPPrinter ippPrinter, IPPPrintJob printJob)
        {
            iReturnStatus status = CheckPrinter(ippPrinter);
            if (status.IsSuccess)
            {
                byte[] document = File.ReadAllBytes(printJob.printDoc.FullPath);
                string folder = Path.Combine(StandInData.SpoolFolder, ippPrinter.ServerName, ippPrinter.PrinterName);
                Directory.CreateDirectory(folder);
                string jobsFile = Path.Combine(folder, "jobs.txt");
                printJob.JobId = (File.Exists(jobsFile) ? File.ReadAllLines(jobsFile).Length : 0) + 1;
                File.WriteAllBytes(Path.Combine(folder, printJob.JobId + "-" + printJob.printDoc.DocName), document);
                UIPrintOption option = printJob.printOption;
                string user = _context.Profile != null ? _context.Profile.UserName : Environment.UserName;
                File.AppendAllText(jobsFile, string.Join("\t", printJob.JobId, user, option?.Copies, option?.PaperSize, option?.PageOrientation,
                    option?.BothSidedPrint, option?.ColorPrint, printJob.printDoc.MimeType) + Environment.NewLine);
            }
            return Task.FromResult(status);
        }

        /// <summary>
        /// Finds the server by host name; a URL gives its host. An unknown server can't be reached,
        /// and one that is not mobile-enabled answers nothing else.
        /// </summary>
        private static iReturnStatus FindServer(string serverAddress, out XElement server)
        {
            string host = HostOf(serverAddress);
            iReturnStatus status = iReturnStatus.SuccessStatus();
            server = StandInData.Root.Elements("Server").FirstOrDefault(entry => string.Equals((string)entry.Attribute("Name"), host, StringComparison.OrdinalIgnoreCase));
            if (server == null)
            {
                status.SetStatus(iStatus.status_cmd_could_not_find_host);
            }
            else if (!(bool)server.Attribute("MobileEnabled"))
            {
                status.SetStatus(iStatus.SERVER_NO_MOBILE_ENABLED);
            }
            return status;
        }

        private static string HostOf(string serverAddress)
        {
            Uri uri;
            if (Uri.TryCreate(serverAddress, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host))
            {
                return uri.Host;
            }
            return serverAddress;
        }

        /// <summary>
        /// A token from a sign-in service stands in for the password.
        /// </summary>
        private static bool IsUser(XElement server, string userName, string password, bool hasToken)
        {
            return server.Elements("User").Any(user => (string)user.Attribute("Name") == userName
                && (hasToken || (string)user.Attribute("Password") == password));
        }

        /// <summary>
        /// Fills the printer's description, location and state. A secured printer needs a saved
        /// profile for its server, and a stopped one is not ready.
        /// </summary>
        private iReturnStatus CheckPrinter(IPPPrinter ippPrinter)
        {
            XElement server;
            iReturnStatus status = FindServer(ippPrinter.ServerName, out server);
            if (!status.IsSuccess)
            {
                return status;
            }
            XElement printer = server.Elements("Printer").FirstOrDefault(entry => string.Equals((string)entry.Attribute("Name"), ippPrinter.PrinterName, StringComparison.OrdinalIgnoreCase));
            if (printer == null)
            {
                status.SetStatus(iStatus.PRINTER_NOT_FOUND);
                return status;
            }
            ippPrinter.Description = (string)printer.Attribute("Description");
            ippPrinter.Location = (string)printer.Attribute("Location");
            ippPrinter.State = (string)printer.Attribute("State");

            UserProfile profile = _context.Profile;
            if ((bool)printer.Attribute("Secured"))
            {
                if (profile == null || !string.Equals(HostOf(profile.Server), ippPrinter.ServerName, StringComparison.OrdinalIgnoreCase))
                {
                    status.SetStatus(iStatus.LOGIN_REQUIRED);
                }
                else if (!IsUser(server, profile.UserName, profile.Password, profile.Token != null))
                {
                    status.SetStatus(iStatus.AUTHENTICATION_FAILED);
                }
            }
            if (status.IsSuccess && ippPrinter.State == "stopped")
            {
                status.SetStatus(iStatus.PRINTER_NOT_READY);
            }
            return status;
        }
    }
}
