using iPrint.Common.Net;
using iPrintLite.Localization;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace iPrintLite
{
    /// <summary>
    /// Backs the main window: the documents to print, the printer list, the login state and the
    /// print options of the selected printer.
    /// </summary>
    public class MainConsoleWindowViewModel : BaseViewModel
    {
        #region Members...
        private ObservableCollection<PrintDocument> _documents = new ObservableCollection<PrintDocument>();
        private ObservableCollection<object> _printerItems = new ObservableCollection<object>();
        private UIPrinter _selectedPrinter;
        private UIPrintOption _printOption = new UIPrintOption();
        private bool _isBusy;
        private bool _isPrinting;
        #endregion

        #region Interfaces...
        /// <summary>
        /// With no controller, as from the window's parameterless constructor, nothing is loaded.
        /// </summary>
        public MainConsoleWindowViewModel(ApplicationController controller)
        {
            Controller = controller;
            if (Controller != null)
            {
                _documents = new ObservableCollection<PrintDocument>(Controller.GetPrintDocumentList());
                _ = LoadPrinters();
            }
        }

        public ObservableCollection<PrintDocument> Documents { get { return _documents; } }

        public string ErrorMessage
        {
            get { return _documents.Any(document => !document.IsSupported) ? Resources.STR_DISPLAY_INFO_UNSUPPORTED_FILES_SKIPPED : null; }
        }

        public ObservableCollection<object> Printers { get { return _printerItems; } }

        public UIPrinter SelectedPrinter
        {
            get { return _selectedPrinter; }
            set
            {
                _selectedPrinter = value;
                OnPropertyChanged("SelectedPrinter");
                OnPropertyChanged("CanPrint");
            }
        }

        public UIPrintOption PrintOption
        {
            get { return _printOption; }
            private set { _printOption = value; OnPropertyChanged("PrintOption"); }
        }

        /// <summary>
        /// Set while the printers are loading
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; OnPropertyChanged("IsBusy"); }
        }

        public bool Authenticated { get { return Controller != null && Controller.GetContext().Authenticated; } }

        public string UserName { get { return Controller?.GetContext().Profile?.UserName; } }

        public bool CanPrint { get { return SelectedPrinter != null && _documents.Count > 0; } }

        /// <summary>
        /// -1, no selection, removes nothing.
        /// </summary>
        public void RemovePrintDocument(int index)
        {
            if (index < 0)
                return;
            _documents.RemoveAt(index);
            OnPropertyChanged("ErrorMessage");
            OnPropertyChanged("CanPrint");
        }

        /// <summary>
        /// Fetches the printer's status, then its server's print options. No printer resets the
        /// options.
        /// </summary>
        public async Task PostPrinterSelection(UIPrinter printer)
        {
            if (printer == null)
            {
                PrintOption = new UIPrintOption();
                return;
            }
            await printer.RefreshStatusAsync();
            await Controller.GetPrintingOption(printer.ServerName, _printOption);
            OnPropertyChanged("PrintOption");
        }

        /// <summary>
        /// Selects the printer chosen in the add-printer dialog, inserting it at the top unless it
        /// is listed already. No printer, as after Cancel, changes nothing.
        /// </summary>
        public void SelectNewPrinter(UIPrinter printer)
        {
            if (printer == null)
                return;
            UIPrinter listedPrinter = _printerItems.FindPrinter(printer.IPPPrinter);
            if (listedPrinter == null)
            {
                listedPrinter = printer;
                _printerItems.Insert(0, listedPrinter);
            }
            listedPrinter.BeingUsed = true;
            SelectedPrinter = listedPrinter;
        }

        /// <summary>
        /// After a login or logout: the login state and every printer's status again
        /// </summary>
        public async Task RefreshPrinters()
        {
            OnPropertyChanged("Authenticated");
            OnPropertyChanged("UserName");
            await _printerItems.RefreshAllPrinters();
        }

        public Task Logout()
        {
            Controller.ApplicationLogout();
            return RefreshPrinters();
        }

        /// <summary>
        /// Prints the listed documents to the selected printer, which is then cached as used.
        /// </summary>
        public async Task PrintJob()
        {
            _isPrinting = true;
            SelectedPrinter.BeingUsed = true;
            await Controller.PrintJob(SelectedPrinter.IPPPrinter, _documents.ToList(), PrintOption);
            foreach (PrintDocument printDocument in _documents)
            {
                printDocument.IsCompleted = true;
            }
            _isPrinting = false;
        }

        /// <summary>
        /// False only while a print job is under way
        /// </summary>
        public bool CheckGracefulClose()
        {
            return !_isPrinting;
        }

        public void Save()
        {
            Controller.SaveLocalPrinterListToCache(_printerItems);
        }
        #endregion

        #region Implementation...
        /// <summary>
        /// Recently used printers first, then the installed ones not already listed, then the item
        /// that opens the add-printer dialog; their statuses last.
        /// </summary>
        private async Task LoadPrinters()
        {
            IsBusy = true;
            foreach (IPPPrinter ippPrinter in Controller.GetLocalCachedPrinterList())
            {
                _printerItems.Add(new UIPrinter(ippPrinter, Controller) { BeingUsed = true });
            }
            _printerItems.Add(new SectionSeperatorItem(Resources.STR_SEPERATOR_INSTALLED_PRINTERS));
            foreach (IPPPrinter ippPrinter in await Controller.GetLocallInstalledPrinterList())
            {
                if (_printerItems.FindPrinter(ippPrinter) == null)
                {
                    _printerItems.Add(new UIPrinter(ippPrinter, Controller));
                }
            }
            _printerItems.Add(new AddNewItem(Resources.STR_ITEM_ADD_PRINTER));
            await _printerItems.RefreshAllPrinters();
            IsBusy = false;
        }
        #endregion
    }
}
