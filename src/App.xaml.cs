using System.Windows;

namespace BizApp
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Create the WebContext, which becomes WebContext.Current, before the menu asks for it
            new WebContext();

            // MainPage is built only after the WebContext exists; swap these two lines and
            // WebContext.Current is still null when the menu reads it.
            this.RootVisual = new MainPage();
        }
    }
}
