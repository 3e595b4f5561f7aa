/*
 * Checks that saving a LoginInfo with KeepSignedIn keeps its user name and flag but not its
 * password, and that saving it without the flag forgets it all. Also checks that a blank user name
 * or password is rejected.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO.IsolatedStorage;
using BizApp.Helpers;
using BizApp.Services.Models;
using Xunit;

namespace BizApp.Tests
{
    public class LoginInfoTests
    {
        [Fact]
        public void KeepSignedInKeepsTheLoginInfoButThePasswordAndItsLossForgetsIt()
        {
            LoginInfo loginInfo = new LoginInfo();
            loginInfo.UserName = "ana";
            loginInfo.Password = "secret";
            loginInfo.KeepSignedIn = true;
            IsolatedStorageHelper.SaveLoginInfo(loginInfo);

            LoginInfo kept = IsolatedStorageHelper.GetLoginInfo();
            Assert.Equal("ana", kept.UserName);
            Assert.Null(kept.Password);
            // The password's settings key must be absent, not merely empty, so the indexer throws.
            Assert.Throws<KeyNotFoundException>(() => IsolatedStorageSettings.ApplicationSettings["LoginInfo.Password"]);
            Assert.True(kept.KeepSignedIn);

            kept.KeepSignedIn = false;
            IsolatedStorageHelper.SaveLoginInfo(kept);

            // After a save with KeepSignedIn false, GetLoginInfo returns no name, no password and
            // the flag off.
            LoginInfo blank = IsolatedStorageHelper.GetLoginInfo();
            Assert.Null(blank.UserName);
            Assert.Null(blank.Password);
            Assert.False(blank.KeepSignedIn);
        }

        [Fact]
        public void LoginInfoRefusesABlankUserNameOrPassword()
        {
            LoginInfo loginInfo = new LoginInfo();

            Assert.Throws<ValidationException>(() => loginInfo.UserName = "");
            // A single space fails Required too, since blank text counts as missing.
            Assert.Throws<ValidationException>(() => loginInfo.Password = " ");
        }
    }
}
