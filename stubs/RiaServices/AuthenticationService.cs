// Part of the replacement of the RIA Services client (System.Windows.Ria.ApplicationServices): see OperationBase.cs.
// It signs in through the stand-in of the BizApp web server (WebServer.cs).
using BizApp.Services.Server;
using BizApp.Services.Server.Models;

namespace System.Windows.Ria.ApplicationServices
{
    public class AuthenticationService
    {
        private User user = new User();

        public event EventHandler<AuthenticationEventArgs> LoggedIn;
        public event EventHandler<AuthenticationEventArgs> LoggedOut;

        public User User
        {
            get { return this.user; }
        }

        /// <summary>
        /// Logs in; a success raises LoggedIn
        /// </summary>
        /// <param name="parameters">The user name and password</param>
        /// <param name="completeAction">The callback, or null</param>
        /// <param name="userState">Not used here</param>
        /// <returns>The completed operation</returns>
        public LoginOperation Login(LoginParameters parameters, Action<LoginOperation> completeAction, object userState)
        {
            LoginOperation operation = new LoginOperation();
            operation.Complete(delegate
            {
                User loggedIn = WebServer.Login(parameters.UserName, parameters.Password);
                if (loggedIn != null)
                    this.user = loggedIn;

                operation.LoginSuccess = loggedIn != null;
            }, completeAction);

            // Raised before Login returns, after the callback; in RIA Services the login completes
            // asynchronously.
            if (operation.LoginSuccess && this.LoggedIn != null)
                this.LoggedIn(this, new AuthenticationEventArgs());

            return operation;
        }

        /// <summary>
        /// Logs out, leaving an anonymous user, and raises LoggedOut
        /// </summary>
        /// <param name="throwOnError">Not used here: the stand-in's log out can't fail</param>
        public void Logout(bool throwOnError)
        {
            this.user = WebServer.Logout();

            if (this.LoggedOut != null)
                this.LoggedOut(this, new AuthenticationEventArgs());
        }
    }

    public class AuthenticationEventArgs : EventArgs
    {
    }

    public abstract class AuthenticationOperation : OperationBase
    {
    }

    public sealed class LoginOperation : AuthenticationOperation
    {
        public bool LoginSuccess { get; internal set; }
    }

    public class LoginParameters
    {
        /// <summary>
        /// The parameters of a log in; the stand-in keeps no cookie, so isPersistent and customData are not used
        /// </summary>
        public LoginParameters(string userName, string password, bool isPersistent, string customData)
        {
            this.UserName = userName;
            this.Password = password;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }
}
