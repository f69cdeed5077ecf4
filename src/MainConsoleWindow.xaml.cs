/*
 * Code-behind for the main print window, which hands its work to a MainConsoleWindowViewModel set
 * as DataContext and passes that view model's Controller to every child dialog. The login,
 * add-printer and status dialogs open modally over a dimmed, grayed window, and the view model is
 * updated after each one closes. The window saves state on closing only when the view model
 * reports a graceful close; otherwise the user must confirm dropping the pending job.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace iPrintLite
{
    public partial class MainConsoleWindow
    {
        private MainConsoleWindowViewModel _viewModel;

        public MainConsoleWindow()
        {
            InitializeComponent();
            // The parameterless form passes null to the view model, while the second constructor
            // lets a caller supply one.
            _viewModel = new MainConsoleWindowViewModel(null);
            this.DataContext = _viewModel;
        }

        public MainConsoleWindow(MainConsoleWindowViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            this.DataContext = _viewModel;
        }

        private void LoginLogout_Click(object sender, RoutedEventArgs e)
        {
            if (!_viewModel.Authenticated)
            {
                LoginViewModel loginViewModel = new LoginViewModel(_viewModel.Controller);
                // The login dialog is prefilled with the selected printer's server, when a printer
                // is selected.
                if (_viewModel.SelectedPrinter != null)
                {
                    loginViewModel.Server = _viewModel.SelectedPrinter.ServerName;
                }
                LoginDialog loginDialog = new LoginDialog(loginViewModel) { Owner = this };
                LaunchChildWindow(loginDialog);
                // ShowDialog blocks until the dialog closes, so the printer list is refreshed
                // after login is attempted, whether or not it succeeded.
                _viewModel.RefreshPrinters();
                return;
            }
            _viewModel.Logout();
        }

        private void Window_Header_Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void cmbPrinters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The AddNewItem entry acts as a command, not a printer: choosing it opens the
            // add-printer dialog instead of posting a selection.
            if (e.AddedItems.Count == 1 && e.AddedItems[0] is AddNewItem)
            {
                AddPrinterViewModel addPrinterViewModel = new AddPrinterViewModel(_viewModel.Controller);
                AddPrinterDialog addPrinterDialog = new AddPrinterDialog(addPrinterViewModel) { Owner = this };
                // The selection is cleared before the dialog opens and then replaced by whatever
                // printer the dialog reports.
                _viewModel.SelectedPrinter = null;
                LaunchChildWindow(addPrinterDialog);
                _viewModel.SelectNewPrinter(addPrinterViewModel.SelectedPrinter);
                return;
            }
            // The as-cast yields null for any item that is not a UIPrinter.
            _viewModel.PostPrinterSelection(cmbPrinters.SelectedItem as UIPrinter);
        }

        public void DoPrintWithModal()
        {
            // The content grid stays disabled for the whole print job, so no other control can be
            // used until it ends.
            WindowContentGrid.IsEnabled = false;
            Brush previousBackground = this.Background;
            Main_Grid.Opacity = 0.5;
            this.Background = Brushes.Gray;
            StatusDlgViewModel statusViewModel = new StatusDlgViewModel(_viewModel.Controller);
            new StatusDialog { Owner = this, ViewModel = statusViewModel }.DoWorkWithModal(async (IProgress<object> progress) =>
            {
                // The controller's progress sink is set for the length of PrintJob, so its reports
                // reach the status dialog, and is cleared once the job completes.
                _viewModel.Controller.progress = progress;
                await _viewModel.PrintJob();
                _viewModel.Controller.progress = null;
            });
            Main_Grid.Opacity = 1d;
            this.Background = previousBackground;
            WindowContentGrid.IsEnabled = true;
        }

        private void Print_Button_Click(object sender, RoutedEventArgs e)
        {
            // Print skips the graceful-close check that the Close and Cancel buttons use: it
            // prints, saves and closes.
            DoPrintWithModal();
            _viewModel.Save();
            Close();
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            Close_Window();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close_Window();
        }

        private void Close_Window()
        {
            // Answering Yes closes the window without saving, and answering No leaves it open.
            if (_viewModel.CheckGracefulClose())
            {
                _viewModel.Save();
                Close();
                return;
            }
            if (MessageBox.Show(iPrintLite.Localization.Resources.STR_MSG_PRINTJOB_CANCEL, iPrintLite.Localization.Resources.STR_TITLE_PRINTJOB_PENDING, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Close();
            }
        }

        private void Button_Minimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void LaunchChildWindow(Window childWindow)
        {
            Brush previousBackground = this.Background;
            Main_Grid.Opacity = 0.5;
            this.Background = Brushes.Gray;
            // An AddPrinterDialog is aligned to this window's bottom-right corner: with Left 100,
            // Width 500 and a child 300 wide, the child's Left is 300.
            if (childWindow is AddPrinterDialog)
            {
                childWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                childWindow.Left = Left + this.Width - childWindow.Width;
                childWindow.Top = Top + this.Height - childWindow.Height;
            }
            childWindow.ShowDialog();
            Main_Grid.Opacity = 1d;
            this.Background = previousBackground;
        }

        private void btnRemove_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The selected index is passed as is, which is -1 when nothing is selected.
            _viewModel.RemovePrintDocument(lbxPrintDocuments.SelectedIndex);
        }
    }
}
