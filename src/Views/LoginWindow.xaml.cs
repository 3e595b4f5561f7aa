/*
 * Dialog that collects a user name, password and keep-signed-in choice, signs in through the
 * shared authentication service, and closes with true on success or false on cancel. The bound
 * LoginInfo is preloaded from isolated storage, saved again before each attempt, and handed to
 * Login. The login callback either closes the window or fills the embedded error panel, whose
 * Continue returns to the form and whose Cancel closes the dialog.
 */
using System.Windows.Controls;
using System.Windows.Input;
using BizApp.Helpers;
using BizApp.Services.Models;
using BizApp.Resources;
using System.Windows.Ria.ApplicationServices;
using System.Windows;

namespace BizApp.Views
{
    public partial class LoginWindow : ChildWindow
    {
        AuthenticationService authService = WebContext.Current.Authentication;
        /// <summary>
        /// Holds the pending login so CancelOperation can cancel it; null before the first attempt
        /// and after a success.
        /// </summary>
        AuthenticationOperation authOperation;

        LoginInfo loginInfo;

        public LoginWindow()
        {
            InitializeComponent();

            this.Title = LocalizedStrings.LoginWindowTitle;
            // Carries the user name and keep-signed-in flag only if both were saved earlier,
            // otherwise a blank object; the password is never restored.
            this.loginInfo = IsolatedStorageHelper.GetLoginInfo();
            this.DataContext = loginInfo;

            this.errorMessagePanel.Continue += new RoutedEventHandler(Continue_Click);
            this.errorMessagePanel.Cancel += new RoutedEventHandler(Cancel_Click);
        }

        private void Login_Click(object sender, RoutedEventArgs e)
        {
            this.SubmitLoginData();
        }

        private void SubmitLoginData()
        {
            // Push the controls' current values into loginInfo before the check, so text still
            // being edited is validated and sent.
            this.txtUserName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.txtPassword.GetBindingExpression(PasswordBox.PasswordProperty).UpdateSource();
            this.cbxKeepMeSigned.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            if (!this.validationSummary.HasErrors)
            {
                // Save the LoginInfo object if the user has chosen to keep them signed in
                IsolatedStorageHelper.SaveLoginInfo(loginInfo);

                this.DisplayWait.Begin();
                // Login runs asynchronously; LoginOperation_Completed receives the result on
                // completion.
                this.authOperation = authService.Login(new LoginParameters(loginInfo.UserName, loginInfo.Password, loginInfo.KeepSignedIn, null), LoginOperation_Completed, null);
            }
        }

        private void LoginOperation_Completed(LoginOperation operation)
        {
            if (operation.LoginSuccess)
            {
                this.authOperation = null;
                // Setting DialogResult closes the child window with a success result.
                this.DialogResult = true;
            }
            else
            {
                // Check for a general error
                if (operation.HasError)
                {
                    this.errorMessagePanel.Show(
                        LocalizedStrings.LoginFailedLabel,
                        LocalizedStrings.UnableProcessRequestMessage,
                        operation.Error.Message);
                    // Marking the error handled after showing it keeps the framework from treating
                    // the failed operation as unhandled.
                    operation.MarkErrorAsHandled();
                }
                else
                {
                    this.errorMessagePanel.Show(LocalizedStrings.LoginFailedLabel, LocalizedStrings.LoginFailedMessage);
                }

                this.DisplayErrorMessage.Begin();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.CancelOperation();
        }

        private void CancelOperation()
        {
            if (this.authOperation != null && this.authOperation.CanCancel)
                this.authOperation.Cancel();

            // Closes with false whether or not a pending login was actually cancelled.
            this.DialogResult = false;
        }

        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            this.txtUserName.Focus();
            this.DisplayLogin.Begin();
        }

        private void LoginWindow_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Keep the wait and error panels as wide as the login form they overlay.
            this.waitPanel.Width = this.loginPanel.ActualWidth;
            this.errorMessagePanel.Width = this.loginPanel.ActualWidth;
        }

        private void LoginWindow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    CancelOperation();
                    break;

                case Key.Enter:
                    // Enter submits only while the login form is showing, so it cannot start a
                    // second attempt during the wait or error display.
                    if (this.loginPanel.Visibility == Visibility.Visible)
                        SubmitLoginData();
                    break;
            }
        }
    }
}
