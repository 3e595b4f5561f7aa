/*
 * Drives a registration, a login and a logout end to end through WebContext, checking the events
 * and the user that each step leaves, and then checks the confirmation rule of RegistrationData.
 * Every operation completes before its starting call returns, so each callback has stored its
 * operation by the next assertion.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Ria;
using System.Windows.Ria.ApplicationServices;
using BizApp.Services.Server.DomainServices;
using BizApp.Services.Server.Models;
using Xunit;

namespace BizApp.Tests
{
    public class AccountTests
    {
        private static RegistrationData NewUser(string userName, string email)
        {
            RegistrationData data = new RegistrationData();
            data.UserName = userName;
            data.FullName = "Full " + userName;
            data.Email = email;
            data.Password = "pw-" + userName;
            // Set after Password, so CheckConfirmPassword sees an equal value and passes.
            data.ConfirmPassword = data.Password;
            return data;
        }

        [Fact]
        public void RegisteredUserLogsInAndOut()
        {
            // Becomes WebContext.Current, so the later calls through Current use this instance and
            // its subscribers.
            WebContext webContext = new WebContext();
            List<string> events = new List<string>();
            webContext.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) { events.Add(e.PropertyName); };
            webContext.Authentication.LoggedIn += delegate { events.Add("LoggedIn"); };
            webContext.Authentication.LoggedOut += delegate { events.Add("LoggedOut"); };

            RegistrationData data = NewUser("marta", "marta@example.com");
            InvokeOperation<UserCreateStatus> added = null;
            new UserRegistrationContext().AddUser(data, delegate(InvokeOperation<UserCreateStatus> op) { added = op; }, null);
            Assert.Equal(UserCreateStatus.Success, added.Value);

            LoginOperation login = null;
            WebContext.Current.Authentication.Login(new LoginParameters(data.UserName, data.Password, false, null), delegate(LoginOperation op) { login = op; }, null);
            Assert.True(login.LoginSuccess);
            // Sorting makes the check independent of handler order: the context's own handler,
            // subscribed in its constructor, records User before the test's LoggedIn entry.
            events.Sort();
            Assert.Equal("LoggedIn User", string.Join(" ", events.ToArray()));
            Assert.True(WebContext.Current.User.IsAuthenticated);
            // The full name is copied from the registered data, so it reads "Full marta".
            Assert.Equal("Full marta", WebContext.Current.User.FullName);

            WebContext.Current.Authentication.Logout(false);
            events.Sort();
            // Logout adds a second User entry and a LoggedOut entry.
            Assert.Equal("LoggedIn LoggedOut User User", string.Join(" ", events.ToArray()));
            Assert.False(WebContext.Current.User.IsAuthenticated);
        }

        [Fact]
        public void RegistrationDataRefusesAConfirmPasswordUnlikeThePassword()
        {
            RegistrationData data = new RegistrationData();
            data.Password = "secret";

            // Differs from the password only by case, which the ordinal check rejects.
            Assert.Throws<ValidationException>(() => data.ConfirmPassword = "secreT");
            data.ConfirmPassword = "secret";
            Assert.Equal("secret", data.ConfirmPassword);
        }
    }
}
