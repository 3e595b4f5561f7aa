/*
 * Wraps the authentication service as the application-wide context, exposing its user and raising
 * PropertyChanged for User on each login or logout. The constructor publishes the instance as
 * Current, so the last one created wins. App creates one at startup, before the main page reads
 * it.
 */
using System.ComponentModel;
using System.Windows.Ria.ApplicationServices;
using BizApp.Services.Server.Models;

namespace BizApp
{
    /// <summary>
    /// The application's context on the web server: its authentication and its user
    /// </summary>
    public class WebContext : INotifyPropertyChanged
    {
        private static WebContext current;

        private AuthenticationService authentication = new AuthenticationService();

        /// <summary>
        /// Creates the context, which becomes the Current one
        /// </summary>
        public WebContext()
        {
            this.authentication.LoggedIn += new System.EventHandler<AuthenticationEventArgs>(Authentication_Changed);
            this.authentication.LoggedOut += new System.EventHandler<AuthenticationEventArgs>(Authentication_Changed);
            current = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public static WebContext Current
        {
            get { return current; }
        }

        public AuthenticationService Authentication
        {
            get { return this.authentication; }
        }

        public User User
        {
            // Read straight from the service, which sets the new user before it raises LoggedIn or
            // LoggedOut, so the change notice already finds the new user here.
            get { return this.authentication.User; }
        }

        void Authentication_Changed(object sender, AuthenticationEventArgs e)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs("User"));
        }
    }
}
