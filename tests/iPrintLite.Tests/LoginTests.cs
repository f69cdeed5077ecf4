using iPrint.Common.Net;
using iPrintLite;
using System.Threading.Tasks;
using Xunit;

// The communicator, and so the login, is one for the whole program: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iPrintLite.Tests
{
    public class LoginTests
    {
        private static LoginViewModel Login(ApplicationController controller, string server, string userName, string password)
        {
            return new LoginViewModel(controller) { Server = server, UserName = userName, Password = password };
        }

        [Fact]
        public async Task UserAndPasswordLogInAndLogoutClearsIt()
        {
            var controller = new ApplicationController();
            var mainViewModel = new MainConsoleWindowViewModel(controller);
            try
            {
                Assert.True(await Login(controller, "print.example.test", "alice", "secret").UserLogin());
                Assert.True(controller.GetContext().Authenticated);
                Assert.Equal("alice", controller.GetContext().Profile.UserName);
            }
            finally
            {
                // Logging out through the main window view model also clears its own Authenticated
                // flag, which is checked next.
                await mainViewModel.Logout();
            }
            Assert.False(mainViewModel.Authenticated);
        }

        [Fact]
        public async Task FailedLoginsSayWhyAndDropTheSavedProfile()
        {
            var controller = new ApplicationController();
            try
            {
                Assert.True(await Login(controller, "print.example.test", "alice", "secret").UserLogin());

                // A wrong password after a good login fails and also leaves the context
                // unauthenticated, so the earlier profile does not survive.
                Assert.False(await Login(controller, "print.example.test", "alice", "wrong").UserLogin());
                Assert.Equal(iStatus.AUTHENTICATION_FAILED, controller.LastStatus.Status);
                Assert.False(controller.GetContext().Authenticated);

                // An unknown host fails before any user is checked.
                Assert.False(await Login(controller, "nowhere.example.test", "alice", "secret").UserLogin());
                Assert.Equal(iStatus.status_cmd_could_not_find_host, controller.LastStatus.Status);
            }
            finally
            {
                controller.ApplicationLogout();
            }
        }

        [Fact]
        public async Task MicrosoftLoginSavesAProfileWithATokenOnlyForAGoodServer()
        {
            var controller = new ApplicationController();
            try
            {
                // IsAadLoginClicked selects the token sign-in, so no user name or password is
                // given, and the saved profile carries a token instead.
                var login = new LoginViewModel(controller) { Server = "print.example.test", IsAadLoginClicked = true };
                Assert.True(await login.UserLogin());
                Assert.False(login.IsAadLoginClicked);
                Assert.NotNull(controller.GetContext().Profile.Token);

                // The legacy server is not mobile-enabled, so the login fails for that reason and
                // never reaches a token check.
                var badServer = new LoginViewModel(controller) { Server = "legacy.example.test", IsAadLoginClicked = true };
                Assert.False(await badServer.UserLogin());
                Assert.Equal(iStatus.SERVER_NO_MOBILE_ENABLED, controller.LastStatus.Status);
                Assert.False(controller.GetContext().Authenticated);
            }
            finally
            {
                controller.ApplicationLogout();
            }
        }
    }
}
