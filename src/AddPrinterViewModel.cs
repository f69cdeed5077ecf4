/*
 * Backs the add-printer screen: it lists cached servers, fetches the printers of the chosen server
 * and filters that list by a search string. The constructor fills the server list from the
 * controller's cache and points the collection view at the printer list, so the filter and refresh
 * only work after construction. LoadPrinterList replaces the printer items and, on an OK status,
 * moves the chosen server to the front of the server list. Save then hands that server list back
 * to the controller, which keeps its first entries, so the most recent servers come first.
 */
using iPrint.Common.Net;
using iPrint.Common.Print;
using iPrintLite.Localization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Data;

namespace iPrintLite
{
    public class AddPrinterViewModel : BaseViewModel
    {
        private ObservableCollection<string> _serverItems = new ObservableCollection<string>();
        private CollectionViewSource _collViewSource = new CollectionViewSource();
        /// <summary>
        /// Holds UIPrinter items; it is typed object, so Filter rejects anything that is not a
        /// UIPrinter.
        /// </summary>
        private ObservableCollection<object> _printerItems = new ObservableCollection<object>();
        private string _selectedServer;
        private string _newServer;
        private string _searchFilter;
        private string _statusMessage;

        internal AddPrinterViewModel(ApplicationController controller)
        {
            Controller = controller;
            LoadViewModel();
        }

        public ObservableCollection<string> Servers
        {
            get { return _serverItems; }
        }

        public string SelectedServer
        {
            get { return _selectedServer; }
            set
            {
                _selectedServer = value;
                OnPropertyChanged("SelectedServer");
            }
        }

        /// <summary>
        /// Typing a non-empty server name makes it the selected server. An empty value keeps the
        /// previous selection.
        /// </summary>
        public string NewServer
        {
            get { return _newServer; }
            set
            {
                _newServer = value;
                if (!string.IsNullOrEmpty(_newServer))
                {
                    SelectedServer = _newServer;
                }
            }
        }

        public CollectionViewSource PrintersCollViewSource
        {
            get { return _collViewSource; }
            set { _collViewSource = value; }
        }

        /// <summary>
        /// The filter handler is attached only once a non-empty value arrives and then stays
        /// attached. Refresh re-runs it over every item each time the text changes.
        /// </summary>
        public string SearchFilter
        {
            get { return _searchFilter; }
            set
            {
                _searchFilter = value;
                if (!string.IsNullOrEmpty(_searchFilter))
                {
                    AddFilter();
                }
                PrintersCollViewSource.View.Refresh();
            }
        }

        public UIPrinter SelectedPrinter
        {
            get;
            set;
        }

        public string ListPrinterStatusMessage
        {
            get { return _statusMessage; }
            set
            {
                _statusMessage = value;
                OnPropertyChanged("ListPrinterStatusMessage");
            }
        }

        private void LoadViewModel()
        {
            foreach (var item in Controller.GetCachedServerList())
            {
                _serverItems.Add(item);
            }

            PrintersCollViewSource.Source = _printerItems;
            ListPrinterStatusMessage = Resources.STR_MSG_CHOOSE_SERVER;
        }

        /// <summary>
        /// Removing before adding keeps exactly one handler attached, so repeated searches do not
        /// stack duplicate filter calls.
        /// </summary>
        private void AddFilter()
        {
            PrintersCollViewSource.Filter -= new FilterEventHandler(Filter);
            PrintersCollViewSource.Filter += new FilterEventHandler(Filter);
        }

        /// <summary>
        /// Accepts a printer when the search text, ignoring case, occurs in its name, description
        /// or location. Null fields are skipped. For example, "floor2" matches a printer whose
        /// location is "Floor2 East".
        /// </summary>
        private void Filter(object sender, FilterEventArgs e)
        {
            UIPrinter printer = e.Item as UIPrinter;
            if (printer == null)
            {
                e.Accepted = false;
            }
            else
            {
                if ((printer.PrinterName != null && printer.PrinterName.ToLower().Contains(SearchFilter.ToLower()))
                       || (printer.Description != null && printer.Description.ToLower().Contains(SearchFilter.ToLower()))
                       || (printer.Location != null && printer.Location.ToLower().Contains(SearchFilter.ToLower())))
                {
                    e.Accepted = true;
                }
                else
                {
                    e.Accepted = false;
                }
            }
        }

        public void Save()
        {
            Controller.SaveServerListToCache(this.Servers);
        }

        public async Task<bool> LoadPrinterList()
        {
            // Without a selected server nothing is fetched and the current printer list is kept.
            if(string.IsNullOrEmpty(SelectedServer)) { return false; }
            _printerItems.Clear();
            List<IPPPrinter> printerList = await Controller.GetPrinterListFromServer(SelectedServer);
            foreach(var item in printerList)
            {
                var uiprinter = new UIPrinter(item, Controller);
                _printerItems.Add(uiprinter);
            }

            // Only an OK status records the server as most recently used: an existing entry moves
            // to the front and a new one is inserted there. For example, [a, b, c] with c selected
            // becomes [c, a, b].
            if (LastStatus.Status == iStatus.OK)
            {
                int index = 0;
                int oldServerIndex = -1;
                foreach (string server in _serverItems)
                {
                    if (server == SelectedServer)
                    {
                        oldServerIndex = index;
                        break;
                    }
                    index++;
                }

                if (oldServerIndex != -1)
                {
                    _serverItems.Move(_serverItems.IndexOf(SelectedServer), 0);
                }
                else
                {
                    _serverItems.Insert(0, SelectedServer);
                }
                // Resets the selection to whatever was last typed into NewServer.
                this.SelectedServer = _newServer;
            }
            // An empty result shows the localized text of the status, such as a server that has no
            // printers.
            if (printerList.Count == 0)
            {
                ListPrinterStatusMessage = LastStatus.Status.GetLocaleMessage();
            }
            return (printerList.Count > 0);
        }
    }
}
