/*
 * Dialog that registers a new account through the user registration context and, on success, signs
 * the new user in with the same credentials. Submitting pushes the bound fields into
 * RegistrationData, calls AddUser and waits. Its callback closes on cancel, shows an error or
 * status message in the embedded panel, or chains into Login, whose callback closes with true on
 * success. Cancel and Escape try to cancel whichever operation is pending and close with false,
 * while the error panel's Continue returns to the form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BizApp.Helpers;
using BizApp.Services.Server.DomainServices;
using System.Windows.Ria.ApplicationServices;
using BizApp.Resources;
using BizApp.Services.Server.Models;

namespace BizApp.Views
{
    public partial class RegistrationWindow : ChildWindow
    {
        AuthenticationService authService = WebContext.Current.Authentication;
        /// <summary>
        /// Stays null until registration succeeds and the login step starts.
        /// </summary>
        AuthenticationOperation authOperation;
        UserRegistrationContext registrationContext = new UserRegistrationContext();
        /// <summary>
        /// Pending AddUser call, kept so CancelOperation can try to cancel it.
        /// </summary>
        System.Windows.Ria.InvokeOperation<UserCreateStatus> registrationOperation;
        /// <summary>
        /// Bound as the DataContext; it is both the AddUser payload and the source of the login
        /// credentials.
        /// </summary>
        RegistrationData registrationData = new RegistrationData();

        public RegistrationWindow()
        {
            InitializeComponent();
            this.Title = LocalizedStrings.RegisterWindowTitle;

            this.DataContext = registrationData;

            this.errorMessagePanel.Continue += new RoutedEventHandler(Continue_Click);
            this.errorMessagePanel.Cancel += new RoutedEventHandler(Cancel_Click);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.SubmitRegistrationData();
        }

        private void SubmitRegistrationData()
        {
            // Make sure the last value entered is validated & pushed to the data object
            this.txtUserName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // Each bound control is flushed, so the validation summary checked next reflects every
            // field.
            this.txtFullName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.txtEmail.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.txtPassword.GetBindingExpression(PasswordBox.PasswordProperty).UpdateSource();
            this.txtConfirmPassword.GetBindingExpression(PasswordBox.PasswordProperty).UpdateSource();

            // Nothing is sent while any bound field fails validation.
            if (!this.validationSummary.HasErrors)
            {
                this.DisplayWait.Begin();
                
                // The server answers with a UserCreateStatus; transport or server failures arrive
                // through HasError instead.
                this.registrationOperation = this.registrationContext.AddUser(registrationData, RegistrationOperation_Completed, null);
            }
        }

        private void RegistrationOperation_Completed(System.Windows.Ria.InvokeOperation<UserCreateStatus> operation)
        {
            // Close the window if the operation was cancelled
            if (operation.IsCanceled)
            {
                // A cancelled call carries no usable status, so the window closes with no result
                // checks.
                this.DialogResult = false;
                return;
            }

            // Check for a general error
            if (operation.HasError)
            {
                this.errorMessagePanel.Show(
                    LocalizedStrings.RegistrationFailedLabel,
                    LocalizedStrings.UnableProcessRequestMessage,
                    operation.Error.Message);
                // Marked handled once shown so the framework does not treat the failure as
                // unhandled.
                operation.MarkErrorAsHandled();

                this.DisplayErrorMessage.Begin();
                return;
            }

            // Check registration status
            if (operation.Value == UserCreateStatus.Success)
            {
                // If registration is successful, login the user
                this.SubmitLoginData();
            }
            else
            {
                // Any status other than Success becomes a localized message, for example
                // DuplicateUserName gives RegistrationStatusDuplicateUserName.
                string errorMessage = GetUserCreateStatusMessage(operation.Value);
                this.errorMessagePanel.Show(LocalizedStrings.RegistrationFailedLabel, errorMessage);
                this.DisplayErrorMessage.Begin();
            }
        }

        /// <summary>
        /// Uses the just-registered credentials with KeepSignedIn false, and nothing is written to
        /// isolated storage on this path.
        /// </summary>
        private void SubmitLoginData()
        {
            // Login with the registered UserName and Password values
            this.authOperation = authService.Login(
                new LoginParameters(registrationData.UserName, registrationData.Password, false, null), 
                LoginOperation_Completed,
                null);
        }

        private void LoginOperation_Completed(LoginOperation operation)
        {
            if (operation.LoginSuccess)
            {
                // Cleared so a later cancel finds no login to cancel.
                this.authOperation = null;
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
                    // Same handling as the registration error: show the details, then mark the
                    // error handled.
                    operation.MarkErrorAsHandled();
                }
                else
                {
                    this.errorMessagePanel.Show(LocalizedStrings.LoginFailedLabel, LocalizedStrings.LoginFailedMessage);
                }

                this.DisplayErrorMessage.Begin();
            }
        }

        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            this.txtUserName.Focus();
            // Back from the error panel to the registration form for another try.
            this.DisplayRegistration.Begin();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            CancelOperation();
        }

        private void CancelOperation()
        {
            // If there is an AddUser async operation pending, try to cancel it
            if (this.registrationOperation != null && this.registrationOperation.CanCancel)
                this.registrationOperation.Cancel();

            // If there is a login async operation pending, try to cancel it
            if (this.authOperation != null && this.authOperation.CanCancel)
                this.authOperation.Cancel();

            // Closes with false whether or not either cancel took effect.
            this.DialogResult = false;
        }

        private void RegistrationWindow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    CancelOperation();
                    break;

                case Key.Enter:
                    // Enter submits only while the registration form is showing, not during the
                    // wait or error display.
                    if (this.registrationPanel.Visibility == Visibility.Visible)
                        SubmitRegistrationData();
                    break;
            }
        }

        private void RegistrationWindow_LayoutUpdated(object sender, System.EventArgs e)
        {
            // Keep the wait and error panels as wide as the registration form they overlay.
            this.waitPanel.Width = this.registrationPanel.ActualWidth;
            this.errorMessagePanel.Width = this.registrationPanel.ActualWidth;
        }

        private string GetUserCreateStatusMessage(UserCreateStatus status)
        {
            // Statuses not listed below leave this empty, so the error panel then shows the header
            // with a blank message.
            string statusMessage = string.Empty;
            switch (status)
            {
                // Success is mapped too, though the completion handler asks for a message only on
                // other statuses.
                case UserCreateStatus.Success:
                    statusMessage = LocalizedStrings.RegistrationStatusSuccess;
                    break;

                case UserCreateStatus.InvalidUserName:
                    statusMessage = LocalizedStrings.RegistrationStatusInvalidUserName;
                    break;

                case UserCreateStatus.InvalidPassword:
                    statusMessage = LocalizedStrings.RegistrationStatusInvalidPassword;
                    break;

                case UserCreateStatus.InvalidEmail:
                    statusMessage = LocalizedStrings.RegistrationStatusInvalidEmail;
                    break;

                case UserCreateStatus.DuplicateUserName:
                    statusMessage = LocalizedStrings.RegistrationStatusDuplicateUserName;
                    break;

                case UserCreateStatus.DuplicateEmail:
                    statusMessage = LocalizedStrings.RegistrationStatusDuplicateEmail;
                    break;

                case UserCreateStatus.UserRejected:
                    statusMessage = LocalizedStrings.RegistrationStatusUserRejected;
                    break;
            }

            return statusMessage;
        }
    }
}
