/*
 * Checks that LocalizedStrings reads its texts in the thread's current UI culture, and that
 * replacing the ApplicationResources object raises the change notice that refreshes the bindings.
 */
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using BizApp.Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BizApp.Tests
{
    public class StringsTests
    {
        [Fact]
        public void LocalizedStringsReadTheResourceTexts()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            Assert.Equal("Welcome", LocalizedStrings.WelcomeLabel);
            Assert.Equal("The login failed. Please check the user name and password and try again.", LocalizedStrings.LoginFailedMessage);
        }

        [Fact]
        public void ChoosingSpanishRefreshesTheStringsInSpanish()
        {
            ApplicationResources resources = new ApplicationResources();
            string changed = null;
            resources.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) { changed = e.PropertyName; };

            Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
            try
            {
                resources.LocalizedStrings = new LocalizedStrings();

                Assert.Equal("LocalizedStrings", changed);
                Assert.Equal("Bienvenido", LocalizedStrings.WelcomeLabel);
            }
            finally
            {
                // Restores English so that later tests on this thread read the English texts.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            }
        }
    }
}
