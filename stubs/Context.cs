// Stand-in for the login state of the print library's network part (iPrint.Common.Net), which
// can't be had here: the profile of the user logged in to a print server.
namespace iPrint.Common.Net
{
    public class UserProfile
    {
        public UserProfile(string server, string userName, string password, string token)
        {
            Server = server;
            UserName = userName;
            Password = password;
            Token = token;
        }

        public string Server { get; }

        public string UserName { get; }

        public string Password { get; }

        /// <summary>
        /// Set by a sign-in service in place of a password.
        /// </summary>
        public string Token { get; }
    }

    public class iPrintContext
    {
        public UserProfile Profile { get; private set; }

        public bool Authenticated
        {
            get { return Profile != null; }
        }

        public void SaveProfile(UserProfile profile)
        {
            Profile = profile;
        }

        public void RemoveProfile()
        {
            Profile = null;
        }
    }
}
