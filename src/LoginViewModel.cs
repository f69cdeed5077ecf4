using iPrint.Common.Net;
using System.Threading.Tasks;

namespace iPrintLite
{
    /// <summary>
    /// Backs the login dialog: a server with a user name and password, or a Microsoft login.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        private string _server;
        private string _userName;

        internal LoginViewModel(ApplicationController controller)
        {
            Controller = controller;
        }

        public string Server
        {
            get { return _server; }
            set { _server = value; OnPropertyChanged("Server"); }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged("UserName"); }
        }

        public string Password { get; set; }

        /// <summary>
        /// Set by the Microsoft login button for the next UserLogin only.
        /// </summary>
        public bool IsAadLoginClicked { get; set; }

        /// <summary>
        /// A Microsoft login first checks the server, so that LastStatus explains a bad one. The
        /// profile, or null on failure, goes to the controller, whose answer is returned.
        /// </summary>
        public async Task<bool> UserLogin()
        {
            UserProfile userProfile = null;
            if (IsAadLoginClicked)
            {
                IsAadLoginClicked = false;
                LastStatus = await Controller.GetIPPCommunicator().RESTCheckServerMobileEnabled(Server);
                if (LastStatus.IsSuccess)
                {
                    userProfile = await MicrosoftSignIn.SignInAsync(Server);
                }
            }
            else
            {
                userProfile = await Controller.iPrintRESTAuthenticate(Server, UserName, Password);
            }
            return Controller.ApplicationLogin(userProfile);
        }
    }
}
