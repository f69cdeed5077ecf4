using System.Windows;

namespace iPrintLite
{
    /// <summary>
    /// Finds a server's printers and lets the user choose one. Its fixed size lets the main window
    /// place it.
    /// </summary>
    public partial class AddPrinterDialog : Window
    {
        private AddPrinterViewModel _viewModel;

        internal AddPrinterDialog(AddPrinterViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            DataContext = viewModel;
        }

        private async void Find_Button_Click(object sender, RoutedEventArgs e)
        {
            Find_Button.IsEnabled = false;
            await _viewModel.LoadPrinterList();
            Find_Button.IsEnabled = true;
        }

        private void OK_Button_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectedPrinter = lvPrinters.SelectedItem as UIPrinter;
            _viewModel.Save();
            Close();
        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SelectedPrinter = null;
            Close();
        }
    }
}
