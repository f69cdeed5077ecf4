/*
 * Coordinates the print client for the UI. It starts logging and the communicator, turns the
 * command line into a list of documents and opens the main window. It keeps per-user registry
 * caches of recent servers and printers under the current-user hive. It queries servers for
 * printers, status and default printing options, and submits jobs that are also registered with
 * the tray icon. Each network call overwrites the public LastStatus, which callers read right
 * after a call for the detailed outcome.
 */
using iPrint;
using iPrint.Common.Logging;
using iPrint.Common.Net;
using iPrint.Common.Print;
using iPrintLite.Localization;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;

namespace iPrintLite
{
    public class ApplicationController
    {
        private const string sRegKeyPrintLiteRoot = @"Software\Novell-iPrint\iPrint-Lite";
        private const string sRegNamePrinterList = "PrinterList";
        private const string sRegNameServerList = "ServerList";

        /// <summary>
        /// Caps how many entries the save methods write to the registry. Entries past the fifth in
        /// the given order are dropped.
        /// </summary>
        private const short MAX_COUNT_CACHED_SERVER = 5;
        private const short MAX_COUNT_CACHED_PRINTER = 5;
        private iPrintContext _context;
        private iPrintCommunicator _communicator;
        private PrintCommandType _commandType;
        /// <summary>
        /// Options fetched successfully are reused per host for as long as this controller lives.
        /// </summary>
        private Dictionary<string, ServerPrintingOptions> mapServerPrintingOptions = new Dictionary<string, ServerPrintingOptions>();
        /// <summary>
        /// Servers of installed printers that passed the mobile check.
        /// GetLocallInstalledPrinterList uses it to skip repeat checks, and GetCachedServerList
        /// merges it into the server list.
        /// </summary>
        private List<string> listCompatibleServer_InstalledPrinters = new List<string>();
        private List<PrintDocument> listSelectedPrintDocuments = new List<PrintDocument>();

        /// <summary>
        /// Holds the result of the most recent operation and is replaced by each call, so it
        /// reflects only the latest one.
        /// </summary>
        public iReturnStatus LastStatus;

        /// <summary>
        /// Optional sink. PrintJob reports status text and ProgressData to it when it is set.
        /// </summary>
        public IProgress<object> progress;

        public ApplicationController()
        {
            Logger.StartLogger("iPrintLite");
            _communicator = iPrintCommunicator.GetCurrent();
            _context = _communicator.GetContext();
            Logger.Info("ApplicationController initialized...");
        }

        /// <summary>
        /// A false parse result or any exception shuts the application down, so the window opens
        /// only when the arguments were accepted.
        /// </summary>
        internal void Run()
        {
            try
            {
                bool bStatus = ParseCommandLineArguments();
                if (bStatus)
                {
                    MainConsoleWindowViewModel viewModel = new MainConsoleWindowViewModel(this);
                    var window = new MainConsoleWindow(viewModel);
                    window.Show();
                }
                else
                {
                    App.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Run() : Exception occured.");
                App.Current.Shutdown();
            }
        }

        /// <summary>
        /// Argument 0 is the executable path. "--input-file &lt;list&gt;" reads a UTF-16 file with
        /// one document path per line; exactly one extra argument is a single document path. Paths
        /// that do not exist are skipped without error. Only too few arguments return false. More
        /// than two arguments with a different first argument add no documents and still return
        /// true.
        /// </summary>
        internal bool ParseCommandLineArguments()
        {
            string[] arrWindowArgs = System.Environment.GetCommandLineArgs();
            bool bStatus = true;

            if (arrWindowArgs.Length > 2)
            {
                if (arrWindowArgs[1] == "--input-file")
                {
                    _commandType = PrintCommandType.PrintCommandType_Multiple;
                    string sInputFileName = arrWindowArgs[2];
                    if (!string.IsNullOrEmpty(sInputFileName))
                    {
                        if (File.Exists(sInputFileName))
                        {
                            string[] textLines = File.ReadAllLines(sInputFileName, Encoding.Unicode);
                            foreach (string fileName in textLines)
                            {
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    if (File.Exists(fileName))
                                    {
                                        PrintDocument printDocument = new PrintDocument(fileName);
                                        listSelectedPrintDocuments.Add(printDocument);
                                    }
                                }
                            }
                            // The list file is deleted after it has been read, so each input file
                            // is consumed once.
                            File.Delete(sInputFileName);
                        }
                    }
                }
            }
            else if (arrWindowArgs.Length == 2)
            {
                _commandType = PrintCommandType.PrintCommandType_Single;
                string sInputFileName = arrWindowArgs[1];
                if (!string.IsNullOrEmpty(sInputFileName))
                {
                    if (File.Exists(sInputFileName))
                    {
                        PrintDocument printDocument = new PrintDocument(sInputFileName);
                        listSelectedPrintDocuments.Add(printDocument);
                    }
                }
            }
            else
            {
                Logger.Error("Invalid or less arguments");
                bStatus = false;
            }
            return bStatus;
        }

        internal PrintCommandType GetCommandType()
        {
            return _commandType;
        }

        internal List<PrintDocument> GetPrintDocumentList()
        {
            return listSelectedPrintDocuments;
        }

        internal iPrintContext GetContext()
        {
            return _context;
        }

        internal iPrintCommunicator GetIPPCommunicator()
        {
            return _communicator;
        }

        /// <summary>
        /// A null profile logs out. Either way, the result is the context's own authentication
        /// state, not a check made here.
        /// </summary>
        internal bool ApplicationLogin(UserProfile userProfile)
        {
            if (userProfile != null)
            {
                _context.SaveProfile(userProfile);
            }
            else
            {
                _context.RemoveProfile();
            }
            return _context.Authenticated;
        }

        internal void ApplicationLogout()
        {
            _context.RemoveProfile();
            Logger.Info("ApplicationLogout() : Logged out successfully");
        }

        /// <summary>
        /// Returns a profile only on SUCCESS. On failure it returns null, and LastStatus holds the
        /// reason.
        /// </summary>
        internal async Task<UserProfile> iPrintRESTAuthenticate(string serverAddress, string username, string password)
        {
            Logger.Debug("iPrintRESTAuthenticate() : Login in for Server: {0} User: {1}", serverAddress, username);
            LastStatus = await _communicator.RESTServerLogin(serverAddress, username, password);
            if (LastStatus.Result == iResult.SUCCESS)
            {
                Logger.Info("iPrintRESTAuthenticate() : Login Successfull. User: {0}@{1}", username, serverAddress);
                return new UserProfile(serverAddress, username, password, null);
            }
            return null;
        }

        /// <summary>
        /// Builds printers from the locally installed printer URIs and keeps only those whose
        /// server is not reported as not mobile-enabled. Any other status from the check still
        /// counts as compatible. An exception stops the loop, and the printers gathered so far are
        /// returned.
        /// </summary>
        internal async Task<List<IPPPrinter>> GetLocallInstalledPrinterList()
        {
            List<IPPPrinter> listIPPPrinter = new List<IPPPrinter>();
            try
            {
                Logger.Debug("GetLocallInstalledPrinterList() : Loading installed printers list.");
                List<string> installedPrinters = iPrintClientAccess.GetLocallInstalledPrinterList();
                foreach (string printerUri in installedPrinters)
                {
                    if (!string.IsNullOrEmpty(printerUri) && !string.IsNullOrWhiteSpace(printerUri))
                    {
                        IPPPrinter ippPrinter = new IPPPrinter(printerUri, null);
                        bool bCompatibleServer = true;
                        // Servers already recorded as compatible skip the network check. Servers
                        // found incompatible are not recorded, so they are checked again on each
                        // call.
                        if (listCompatibleServer_InstalledPrinters.IndexOf(ippPrinter.ServerName) < 0)
                        {
                            LastStatus = await _communicator.RESTCheckServerMobileEnabled(ippPrinter.ServerName);
                            if (LastStatus.Status == iStatus.SERVER_NO_MOBILE_ENABLED)
                            {
                                Logger.Debug("GetLocallInstalledPrinterList() : Server - {0} is not mobile enabled.", ippPrinter.ServerName);
                                bCompatibleServer = false;
                            }
                        }
                        if (bCompatibleServer)
                        {
                            listIPPPrinter.Add(ippPrinter);
                            listCompatibleServer_InstalledPrinters.Add(ippPrinter.ServerName);
                            Logger.Info("GetLocallInstalledPrinterList() : Printer Loaded. [{0}]", printerUri);
                        }
                        else
                        {
                            Logger.Debug("GetLocallInstalledPrinterList() : Printer not Loaded. Server not compatible. [{0}]", printerUri);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "GetLocallInstalledPrinterList() : Exeception occured.");
            }
            return listIPPPrinter;
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it. If the value is missing or is not a string
        /// array, the array is null, the loop throws, and the catch returns the empty list.
        /// </summary>
        internal List<IPPPrinter> GetLocalCachedPrinterList()
        {
            List<IPPPrinter> printerList = new List<IPPPrinter>();
            try
            {
                Logger.Debug("GetLocalCachedPrinterList() : Loading locally cached printers list.");
                string[] arrPrinterUri;
                using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(sRegKeyPrintLiteRoot))
                {
                    arrPrinterUri = registryKey.GetValue(sRegNamePrinterList) as string[];
                }
                foreach (string printerUri in arrPrinterUri)
                {
                    if (!string.IsNullOrEmpty(printerUri) && !string.IsNullOrWhiteSpace(printerUri))
                    {
                        IPPPrinter ippPrinter = new IPPPrinter(printerUri, null);
                        printerList.Add(ippPrinter);
                        Logger.Info("GetLocalCachedPrinterList() : Loaded cached printer - {0}", printerUri);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "GetLocalCachedPrinterList() : Exception occured.");
            }
            return printerList;
        }

        /// <summary>
        /// Writes the URIs of in-use printers, at most five in collection order, as a multi-string
        /// value that replaces the previous list. Non-UIPrinter items and unused printers are
        /// skipped.
        /// </summary>
        internal void SaveLocalPrinterListToCache(ObservableCollection<object> printerItems)
        {
            try
            {
                List<string> listPrinterUri = new List<string>();
                short count = 0;
                foreach (var item in printerItems)
                {
                    if (item is UIPrinter printer)
                    {
                        if (printer.BeingUsed && count < MAX_COUNT_CACHED_PRINTER)
                        {
                            listPrinterUri.Add(printer.PrinterUri);
                            count++;
                            Logger.Debug("SaveLocalPrinterListToCache() : Printer - {0} added to cache.", printer.PrinterUri);
                        }
                    }
                }
                string[] arrPrinterUri = listPrinterUri.ToArray();
                using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(sRegKeyPrintLiteRoot))
                {
                    registryKey.SetValue(sRegNamePrinterList, arrPrinterUri);
                }
                Logger.Info("SaveLocalPrinterListToCache() : Printer cache updated.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "SaveLocalPrinterListToCache() : Exception occurred.");
            }
        }

        /// <summary>
        /// Cached servers come first in stored order. Compatible servers from installed printers
        /// that are not already present are then appended. The merge runs even when the registry
        /// read fails, so a missing cache still yields those servers.
        /// </summary>
        internal List<string> GetCachedServerList()
        {
            var cachedServerList = new List<string>();
            try
            {
                Logger.Debug("GetCachedServerList() : Getting cached server list.");
                string[] arrServer;
                using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(sRegKeyPrintLiteRoot))
                {
                    arrServer = registryKey.GetValue(sRegNameServerList) as string[];
                }
                foreach (string server in arrServer)
                {
                    if (!string.IsNullOrEmpty(server) && !string.IsNullOrWhiteSpace(server))
                    {
                        Logger.Info("GetCachedServerList() : Server from cache - {0}", server);
                        cachedServerList.Add(server);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "GetCachedServerList() : Exception occurred.");
            }

            foreach (string server in listCompatibleServer_InstalledPrinters)
            {
                if (cachedServerList.IndexOf(server) < 0)
                {
                    cachedServerList.Add(server);
                }
            }

            return cachedServerList;
        }

        /// <summary>
        /// Keeps the first five entries in the given order. For example, seven servers save as the
        /// first five, which is why the view model moves the latest server to the front before
        /// saving.
        /// </summary>
        internal void SaveServerListToCache(ObservableCollection<string> serverItems)
        {
            try
            {
                List<string> listServer = new List<string>();
                short count = 0;
                foreach (var item in serverItems)
                {
                    if (count < MAX_COUNT_CACHED_SERVER)
                    {
                        Logger.Debug("SaveServerListToCache() : Server - {0} added to cache.", item);
                        listServer.Add(item);
                        count++;
                    }
                }
                string[] arrServer = listServer.ToArray();
                using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(sRegKeyPrintLiteRoot))
                {
                    registryKey.SetValue(sRegNameServerList, arrServer);
                }
                Logger.Info("SaveServerListToCache() : Server cache updated.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "SaveServerListToCache() : Exception occured.");
            }
        }

        /// <summary>
        /// Returns null for an empty address and otherwise a list the communicator fills. The list
        /// comes back even on error, so callers must check LastStatus.
        /// </summary>
        internal async Task<List<IPPPrinter>> GetPrinterListFromServer(string serverAddress)
        {
            if (string.IsNullOrEmpty(serverAddress))
            {
                Logger.Error("GetPrinterListFromServer() : Server address null or empty");
                return null;
            }
            List<IPPPrinter> printerList = new List<IPPPrinter>();

            Logger.Debug("GetPrinterListFromServer() : Getting printer list for server - {0}", serverAddress);

            LastStatus = await _communicator.RESTGetPrinterListFromServer(serverAddress, printerList);
            if (LastStatus.Status == iStatus.OK)
            {
                // An OK reply with no printers becomes SERVER_NO_PRINTERS so the UI can show a
                // specific message.
                if (printerList.Count > 0)
                {
                    Logger.Info("GetPrinterListFromServer() : Successfully got printer list from server - {0}", serverAddress);
                }
                else
                {
                    LastStatus.SetStatus(iStatus.SERVER_NO_PRINTERS);
                    Logger.Info("GetPrinterListFromServer() : No Printer found at server - {0}", serverAddress);
                }
            }
            else
            {
                Logger.Error("GetPrinterListFromServer() : Server error. Server: {0} Error: {1}", serverAddress, LastStatus.Status.ToString());
            }
            return printerList;
        }

        /// <summary>
        /// Uses the cached options for a host, or fetches them and caches them only on SUCCESS, so
        /// failed fetches are retried next time. Keys compare as exact strings, so a name and an
        /// address for the same host are cached separately. On SUCCESS the options are copied into
        /// printOption; on failure printOption is left unchanged.
        /// </summary>
        internal async Task<iReturnStatus> GetPrintingOption(string hostAddressOrName, UIPrintOption printOption)
        {
            ServerPrintingOptions serverPrintingOptions;
            if ((mapServerPrintingOptions != null) && (mapServerPrintingOptions.ContainsKey(hostAddressOrName)))
            {
                serverPrintingOptions = mapServerPrintingOptions[hostAddressOrName];
                // A cache hit makes no request, so a fresh success status is set to keep the fill
                // step below and callers consistent.
                LastStatus = iReturnStatus.SuccessStatus();
                Logger.Debug("GetPrintingOption() - Printing Option already present in cache. Using for server - {0})", hostAddressOrName);
            }
            else
            {
                serverPrintingOptions = new ServerPrintingOptions();
                LastStatus = await _communicator.RESTGetPrintingOptions(hostAddressOrName, serverPrintingOptions);
                Logger.Debug("GetPrintingOption() : Recieved printing options from server - {0}", hostAddressOrName);
                if (LastStatus.Result == iResult.SUCCESS)
                {
                    mapServerPrintingOptions.Add(hostAddressOrName, serverPrintingOptions);
                    Logger.Debug("GetPrintingOption() : Added the printing options to cache (mapServerPrintingOptions).");
                }
            }

            if (LastStatus.Result == iResult.SUCCESS)
            {
                Logger.Debug("GetPrintingOption() : Filling print options.");
                printOption.Copies = serverPrintingOptions.Copies;
                printOption.PaperSize = serverPrintingOptions.MediaType.Convert<UIPrintPaperSize>();
                // The server gives orientation as a landscape flag, which is mapped to the print
                // enum and then converted to the UI enum.
                printOption.PageOrientation = (serverPrintingOptions.LandscapeMode ? PrintPageOrientation.PAGE_ORIENTATION_LANDSCAPE : PrintPageOrientation.PAGE_ORIENTATION_PORTRAIT).Convert<UIPrintPageOrientation>();
                printOption.BothSidedPrint = serverPrintingOptions.Duplex;
                printOption.ColorPrint = serverPrintingOptions.Color;
            }
            return LastStatus;
        }

        internal async Task<iReturnStatus> GetPrinterStatus(IPPPrinter ippPrinter)
        {
            LastStatus = await _communicator.IPPGetPrinterStatusAsync(ippPrinter);
            Logger.Debug("GetPrinterStatus() : Got Printer status. Printer: {0})", ippPrinter.PrinterUri);
            return LastStatus;
        }

        /// <summary>
        /// Submits each document in order and stores its own status on it. Any failure changes the
        /// overall status to MULTIPLE_ERRORS, even when only one of three documents fails. Progress
        /// gets one report per document and a final report marked completed with the overall
        /// status.
        /// </summary>
        internal async Task<iReturnStatus> PrintJob(IPPPrinter ippPrinter, List<PrintDocument> printDocList, UIPrintOption printOption)
        {
            iReturnStatus errorStatus = new iReturnStatus() { Result = iResult.SUCCESS, Status = iStatus.OK };
            foreach (var printDoc in printDocList)
            {
                // Invalid or unsupported documents are not sent and are marked INVALID_DOCUMENT
                // without stopping the rest.
                if (printDoc.IsValid
                    && printDoc.IsSupported)
                {
                    if (progress != null) progress.Report(Resources.STR_STATUS_SUBMIT + printDoc.DocumentName);
                    LastStatus = await PrintJob(ippPrinter, printDoc, printOption);
                }
                else
                {
                    Logger.Error("PrintJob() : Invalid print document. Document: {0}", printDoc.DocumentName);
                    LastStatus = new iReturnStatus() { Result = iResult.FAILURE, Status = iStatus.INVALID_DOCUMENT };
                }
                printDoc.PrintStatus = LastStatus;
                if (!LastStatus.IsSuccess)
                {
                    errorStatus.SetStatus(iStatus.MULTIPLE_ERRORS);
                }
                if (progress != null) progress.Report(new ProgressData
                {
                    completed = false,
                    status = null,
                    message = null,
                    data = printDoc
                });
            }

            if (progress != null) progress.Report(new ProgressData
                {
                    completed = true,
                    status = errorStatus,
                    caption = null,
                    message = null,
                    data = null
                });
            return errorStatus;
        }

        /// <summary>
        /// Sends one document and maps the outcome to a status: null or invalid documents give
        /// INVALID_DOCUMENT, access errors give NO_PERMISSION and any other exception gives
        /// MULTIPLE_ERRORS. Exceptions do not escape, so the list overload always gets a status.
        /// </summary>
        internal async Task<iReturnStatus> PrintJob(IPPPrinter ippPrinter, PrintDocument printDoc, UIPrintOption printOption)
        {
            try
            {
                if (printDoc != null && printDoc.IsValid)
                {
                    Logger.Debug("PrintJob() : Submitting print job. Document: {0} Printer: {1}", printDoc.DocumentName, ippPrinter.PrinterUri);
                    IPPPrintJob ippPrintJob = new IPPPrintJob();
                    ippPrintJob.printDoc = printDoc;
                    // A null option leaves the job's own default options in place.
                    if (printOption != null)
                    {
                        ippPrintJob.printOption = printOption;
                    }
                    LastStatus = await _communicator.PrintToPrinter(ippPrinter, ippPrintJob);
                    // Size in whole kilobytes for the tray entry, truncated by integer division.
                    // For example, 2500 bytes gives 2.
                    int jobSize = (int)(printDoc.Length / 1024);
                    if (LastStatus.Result == iResult.SUCCESS)
                    {
                        Logger.Info("PrintJob() : Job submitted successfully to printer - {0} JobId: {1}", ippPrinter.PrinterUri, ippPrintJob.JobId);
                        // A return of 0 from the tray call is logged as registered. Other values
                        // are ignored and do not change the job status.
                        if (iPrintClientAccess.AddJobToTrayIcon(ippPrinter.PrinterUri, ippPrintJob.JobId, printDoc.DocumentName, jobSize, TrayJobStateEnum.TRAY_JOB_STATE_SUBMITTED) == 0)
                        {
                            Logger.Debug("PrintJob() : Print job (jobId: {0}) registered to tray icon", ippPrintJob.JobId);
                        }
                    }
                    else//failed
                    {
                        Logger.Error("PrintJob() : Failed to submit job to printer - {0}. Error: {1}", ippPrinter.PrinterUri, LastStatus.Status.ToString());
                        // Failed submissions are also added to the tray, in the submit-failed
                        // state, so the user sees them there.
                        iPrintClientAccess.AddJobToTrayIcon(ippPrinter.PrinterUri, ippPrintJob.JobId, printDoc.DocumentName, jobSize, TrayJobStateEnum.TRAY_JOB_STATE_SUBMIT_FAILED);
                    }
                }
                else
                {
                    Logger.Error("PrintJob() : Invalid print document. Document: {0}", printDoc?.DocumentName);
                    LastStatus = new iReturnStatus() { Result = iResult.FAILURE, Status = iStatus.INVALID_DOCUMENT };
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Error(ex, "PrintJob() : UnauthorizedAccessException occured. Document: {0}", printDoc.DocumentName);
                LastStatus = new iReturnStatus() { Result = iResult.FAILURE, Status = iStatus.NO_PERMISSION };
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "PrintJob() : Failed to print document. Document: {0}", printDoc.DocumentName);
                LastStatus = new iReturnStatus() { Result = iResult.FAILURE, Status = iStatus.MULTIPLE_ERRORS };
            }
            return LastStatus;
        }
    }
}
