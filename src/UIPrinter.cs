using iPrint.Common.Net;
using iPrintLite.Localization;
using System.Threading.Tasks;

namespace iPrintLite
{
    /// <summary>
    /// Printer item of the printer lists: an IPP printer with its last known status
    /// </summary>
    public class UIPrinter : BaseViewModel
    {
        #region Members...
        private IPPPrinter _ippPrinter;
        private iReturnStatus _printerStatus;
        #endregion

        #region Interfaces...
        public UIPrinter(IPPPrinter ippPrinter, ApplicationController controller)
        {
            _ippPrinter = ippPrinter;
            Controller = controller;
        }

        public IPPPrinter IPPPrinter { get { return _ippPrinter; } }
        public string PrinterUri { get { return _ippPrinter.PrinterUri; } }
        public string ServerName { get { return _ippPrinter.ServerName; } }
        public string PrinterName { get { return _ippPrinter.PrinterName; } }
        public string Description { get { return _ippPrinter.Description; } }
        public string Location { get { return _ippPrinter.Location; } }

        /// <summary>
        /// Set for the printers the user has chosen or printed to; only these are cached.
        /// </summary>
        public bool BeingUsed { get; set; }

        public string DisplayName
        {
            get { return string.Format(Resources.STR_PRINTER_DISPLAY_NAME_FORMAT, PrinterName, ServerName); }
        }

        /// <summary>
        /// Null until the status has been fetched
        /// </summary>
        public string Status
        {
            get
            {
                if (_printerStatus == null)
                    return null;
                return _printerStatus.IsSuccess ? Resources.STR_PRINTER_STATUS_READY : _printerStatus.Status.GetLocaleMessage();
            }
        }

        public string ToolTip
        {
            get { return string.Format(Resources.STR_PRINTER_TOOL_TIP_FORMAT, Status, Location, Description); }
        }

        /// <summary>
        /// Fetches the status, which also fills the printer's description and location.
        /// </summary>
        public async Task RefreshStatusAsync()
        {
            iReturnStatus status = await Controller.GetPrinterStatus(_ippPrinter);
            // A copy, since the controller's LastStatus is changed in place by later calls.
            _printerStatus = new iReturnStatus { Result = status.Result, Status = status.Status };
            OnPropertyChanged("Status");
            OnPropertyChanged("Description");
            OnPropertyChanged("Location");
            OnPropertyChanged("ToolTip");
        }
        #endregion
    }
}
