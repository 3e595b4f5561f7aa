using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Ria.ApplicationServices;
using System.Windows.Data;
using System.Threading;
using System.Globalization;
using BizApp.Helpers;
using BizApp.Resources;

namespace BizApp.Views
{
    public partial class AppMenu : UserControl
    {
        /// <summary>
        /// The field initializer reads WebContext.Current, so the web context must exist before
        /// this control is constructed.
        /// </summary>
        AuthenticationService authService = WebContext.Current.Authentication;

        public AppMenu()
        {
            InitializeComponent();

            // Bind the WebContext.Current.User.FullName property
            Binding binding = new Binding();
            // The source is the WebContext rather than the User, so the binding can follow the
            // User property when it changes after login or logout.
            binding.Source = WebContext.Current;
            binding.Path = new PropertyPath("User.FullName");
            this.txtFullName.SetBinding(TextBlock.TextProperty, binding);

            // Register for Login & Logout events
            this.authService.LoggedIn += new EventHandler<AuthenticationEventArgs>(Authentication_LoggedIn);
            this.authService.LoggedOut += new EventHandler<AuthenticationEventArgs>(Authentication_LoggedOut);

            // Set the initial login state
            VisualStateManager.GoToState(this, "loggedOut", true);
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            // Display the Login form
            LoginWindow loginWindow = new LoginWindow();
            loginWindow.Show();
        }

        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            this.authService.Logout(false);
        }

        private void Register_Click(object sender, RoutedEventArgs e)
        {
            // Display the Register form
            RegistrationWindow registerWindow = new RegistrationWindow();
            registerWindow.Show();
        }

        /// <summary>
        /// Called when the authentication system receives a succesful LoggedIn notification.
        /// If visual states are defined for the logged-in and logged-out states, update the visual state of the control.
        /// </summary>
        /// <param name="sender">The source of the event.  Expected to be an instance of a class derived from AuthenticationService.</param>
        /// <param name="e">Event information.</param>
        void Authentication_LoggedIn(object sender, AuthenticationEventArgs e)
        {
            UpdateLoginState();
        }

        /// <summary>
        /// Called when the authentication system receives a succesful LoggedOut notification.
        /// If visual states are defined for the logged-in and logged-out states, update the visual state of the control.
        /// </summary>
        /// <param name="sender">The source of the event.  Expected to be an instance of a class derived from AuthenticationService.</param>
        /// <param name="e">Event information.</param>
        void Authentication_LoggedOut(object sender, AuthenticationEventArgs e)
        {
            UpdateLoginState();
        }

        /// <summary>
        /// Updates the visual state of the control to reflect the LoginState of the WebContext User.
        /// </summary>
        void UpdateLoginState()
        {
            // Both events end here and read the current user, so the state follows IsAuthenticated
            // whichever event fired.
            string state = (WebContext.Current.User.IsAuthenticated) ? "loggedIn" : "loggedOut";
            VisualStateManager.GoToState(this, state, true);
        }

        private void Language_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire during InitializeComponent, before the cbxLanguage field
            // is assigned; this check skips that early call.
            if (this.cbxLanguage != null)
            {
                // Update the local language for the application
                ComboBoxItem selectedCulture = this.cbxLanguage.SelectedItem as ComboBoxItem;
                // The item's displayed text is used as the culture name, so every item's content
                // must be a valid culture name or CultureInfo throws.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(selectedCulture.Content.ToString());
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(selectedCulture.Content.ToString());

                // Update the translated resource strings
                ApplicationResources resources;
                resources = (ApplicationResources)Application.Current.Resources["LocalStrings"];
                // This runs after the culture is set, so the new instance is created under the new
                // UI culture.
                resources.LocalizedStrings = new BizApp.Resources.LocalizedStrings();
            }
        }
    }
}
