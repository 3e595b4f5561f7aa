/*
 * Panel that shows an error header, a message and optional details, and reports the user's choice
 * to its host through the Cancel and Continue events. A host calls Show to fill the texts, then
 * listens for Continue to go back or Cancel to quit. The details text starts hidden and the link
 * toggles it. Pressing Escape acts like the Cancel button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BizApp.Resources;

namespace BizApp.Views
{
    public partial class ErrorMessageForm : UserControl
    {
        /// <summary>
        /// Raised by the Cancel button and by Escape; with no subscriber, both do nothing.
        /// </summary>
        public event RoutedEventHandler Cancel;
        public event RoutedEventHandler Continue;

        public ErrorMessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows an error message
        /// </summary>
        /// <param name="header">The header text</param>
        /// <param name="message">The error message</param>
        public void Show(string header, string message)
        {
            // An empty details string hides the view-details link in the overload below.
            Show(header, message, string.Empty);
        }

        /// <summary>
        /// Shows an error message
        /// </summary>
        /// <param name="header">The header text</param>
        /// <param name="message">The error message</param>
        /// <param name="details">The detailed message</param>
        public void Show(string header, string message, string details)
        {
            this.txtHeader.Text = header;
            this.txtMessage.Text = message;
            this.txtDetails.Text = details;

            // Reset the toggle on every call, so a form reused after an expanded earlier error
            // opens collapsed again.
            this.txtDetails.Visibility = Visibility.Collapsed;
            this.linkViewDetails.Content = LocalizedStrings.ViewDetailsLabel;
            this.linkViewDetails.Visibility = !string.IsNullOrEmpty(details) ? Visibility.Visible : Visibility.Collapsed;

            // Give focus to the Continue button
            this.btnContinue.Focus();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            if (this.Cancel != null)
                this.Cancel(this, new RoutedEventArgs());
        }

        private void Continue_Click(object sender, RoutedEventArgs e)
        {
            if (this.Continue != null)
                this.Continue(this, new RoutedEventArgs());
        }

        private void ViewDetails_Click(object sender, RoutedEventArgs e)
        {
            // Toggles on the current visibility and swaps the link text to match.
            if (this.txtDetails.Visibility == Visibility.Collapsed)
            {
                this.txtDetails.Visibility = Visibility.Visible;
                this.linkViewDetails.Content = LocalizedStrings.HideDetailsLabel;
            }
            else
            {
                this.txtDetails.Visibility = Visibility.Collapsed;
                this.linkViewDetails.Content = LocalizedStrings.ViewDetailsLabel;
            }
        }

        private void ErrorMessageForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (this.Cancel != null)
                    this.Cancel(this, new RoutedEventArgs());

                // Marked handled so the key stops here once the host has been told to cancel.
                e.Handled = true;
            }
        }
    }
}
