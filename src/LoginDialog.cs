/*
 * Provides a shared view-model base that raises WPF change notifications and reads and writes its
 * status through the controller, plus the code-behind for a login window bound to a login view
 * model. Either login button hides the old status, disables the layout and awaits the view model's
 * UserLogin. CloseDialog then closes on success, or re-enables the layout and shows a message
 * chosen from the controller's last status code.
 */
using iPrint.Common.Net;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace iPrintLite
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Must be set before LastStatus is used, since both accessors dereference it.
        /// </summary>
        public ApplicationController Controller;
        
        /// <summary>
        /// WPF treats the default empty name as meaning every property changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Holds no value of its own, so view models sharing one controller all see the same
        /// status.
        /// </summary>
        public iReturnStatus LastStatus 
        { 
            get => Controller.LastStatus; 
            set => Controller.LastStatus = value; 
        }
    }

    public partial class LoginDialog : Window
    {
        private LoginViewModel _viewModel;
        
        internal LoginDialog(LoginViewModel viewmodel)
        {
            InitializeComponent();
            _viewModel = viewmodel;
            DataContext = viewmodel;
        }
        
        private void Body_Grid_Loaded(object sender, RoutedEventArgs e)
        {
            tbxServer.Focus();
            tbxServer.SelectAll();
        }
        
        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        
        private async void Login_Button_Click(object sender, RoutedEventArgs e)
        {
            tbLoginStatus.Visibility = Visibility.Hidden;
            // Blocks edits and repeat clicks while the await runs; CloseDialog re-enables it only
            // on failure.
            Layout_Grid.IsEnabled = false;
            
            bool result = await _viewModel.UserLogin();
            CloseDialog(result);
        }
        
        private async void MS_Login_Button_Click(object sender, RoutedEventArgs e)
        {
            tbLoginStatus.Visibility = Visibility.Hidden;
            Layout_Grid.IsEnabled = false;
            
            // Set before the shared UserLogin call so that call can see which button started it.
            _viewModel.IsAadLoginClicked = true;
            bool result = await _viewModel.UserLogin();
            CloseDialog(result);
        }
        
        private void CloseDialog(bool bSuccess)
        {
            if (bSuccess)
            {
                tbLoginStatus.Visibility = Visibility.Hidden;
                Close();
            }
            else
            {
                Layout_Grid.IsEnabled = true;
                // Unknown host or unsupported id codes show the invalid-server text; any other
                // failure shows the generic login-failed text.
                if (_viewModel.Controller.LastStatus.Status == iStatus.status_cmd_could_not_find_host ||
                    _viewModel.Controller.LastStatus.Status == iStatus.status_cmd_id_not_supported ||
                    _viewModel.Controller.LastStatus.Status == iStatus.status_cmd_id_not_supported_for_this_network)
                    tbLoginStatus.Text = Localization.Resources.STR_MSG_INVALID_SERVER;
                else
                    tbLoginStatus.Text = Localization.Resources.STR_LOGIN_STATUS_LOGIN_FAILED;
                tbLoginStatus.Visibility = Visibility.Visible;
            }
        }
        
        private void tbxPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // PasswordBox.Password cannot be data-bound, so each change is copied by hand.
            _viewModel.Password = tbxPassword.Password;
        }
        
        private void LoginDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        
        private void LoginDlg_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Checking IsEnabled keeps Enter from logging in when the button itself could not be
            // clicked.
            if (e.Key == Key.Enter && Login_Button.IsEnabled)
            {
                Login_Button_Click(sender, e);
            }
        }
    }
}
