using System.IO.IsolatedStorage;
using BizApp.Services.Models;

namespace BizApp.Helpers
{
    public class IsolatedStorageHelper
    {
        /// <summary>
        /// Returns a LoginInfo object stored in IsolatedStorage, without its password, or a blank LoginInfo object
        /// </summary>
        /// <returns>LoginInfo</returns>
        public static LoginInfo GetLoginInfo()
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
            LoginInfo loginInfo = new LoginInfo();

            try
            {
                loginInfo.UserName = (string)settings["LoginInfo.UserName"];
                loginInfo.KeepSignedIn = (bool)settings["LoginInfo.KeepSignedIn"];
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                // A missing key discards any value already read, so the caller gets a fully blank
                // object and never one with only the user name filled in.
                loginInfo = new LoginInfo();
            }

            return loginInfo;
        }

        /// <summary>
        /// Stores the login properties but the password in IsolatedStorage using a LoginInfo class
        /// </summary>
        /// <param name="loginInfo"></param>
        public static void SaveLoginInfo(LoginInfo loginInfo)
        {
            IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;

            if (loginInfo.KeepSignedIn)
            {
                settings["LoginInfo.UserName"] = loginInfo.UserName;
                // The password key is removed on every save, so a password stored earlier never
                // lingers next to the saved user name.
                settings.Remove("LoginInfo.Password");
                settings["LoginInfo.KeepSignedIn"] = loginInfo.KeepSignedIn;
            }
            else
            {
                // Clearing all three keys makes the next GetLoginInfo call fall back to a blank
                // LoginInfo.
                settings.Remove("LoginInfo.UserName");
                settings.Remove("LoginInfo.Password");
                settings.Remove("LoginInfo.KeepSignedIn");
            }
        }
    }
}
