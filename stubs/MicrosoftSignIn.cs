// Plain stand-in for the Microsoft sign-in service, which is not rebuilt here: it signs in the
// current Windows account for a server, giving a profile with a fresh token and no password.
using System;
using System.Threading.Tasks;

namespace iPrint.Common.Net
{
    public static class MicrosoftSignIn
    {
        public static Task<UserProfile> SignInAsync(string server)
        {
            return Task.FromResult(new UserProfile(server, Environment.UserName, null, Guid.NewGuid().ToString("N")));
        }
    }
}
