using System.ComponentModel.DataAnnotations;
using BizApp.Helpers;
using BizApp.Services.Models;
using Xunit;

namespace BizApp.Tests
{
    public class LoginInfoTests
    {
        [Fact]
        public void KeepSignedInKeepsTheLoginInfoAndItsLossForgetsIt()
        {
            LoginInfo loginInfo = new LoginInfo();
            loginInfo.UserName = "ana";
            loginInfo.Password = "secret";
            loginInfo.KeepSignedIn = true;
            IsolatedStorageHelper.SaveLoginInfo(loginInfo);

            LoginInfo kept = IsolatedStorageHelper.GetLoginInfo();
            Assert.Equal("ana", kept.UserName);
            Assert.Equal("secret", kept.Password);
            Assert.True(kept.KeepSignedIn);

            kept.KeepSignedIn = false;
            IsolatedStorageHelper.SaveLoginInfo(kept);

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
            Assert.Throws<ValidationException>(() => loginInfo.Password = " ");
        }
    }
}
