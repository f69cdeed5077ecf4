/*
 * Code-behind for the print status window: Retry sets IsRetrySelected on its StatusDlgViewModel
 * before closing, while Close only closes.
 */
using System.Windows;

namespace iPrintLite
{
    public partial class StatusDialog
    {
        public StatusDialog()
        {
            InitializeComponent();
        }

        private void Retry_Button_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as StatusDlgViewModel).IsRetrySelected = true;
            Close();
        }

        private void Close_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
