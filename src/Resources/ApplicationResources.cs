/*
 * Holds the LocalizedStrings object that the views bind their texts through. Replacing it raises
 * PropertyChanged, so every binding re-reads its text, as after a change of UI culture.
 */
using System.ComponentModel;

namespace BizApp.Resources
{
    /// <summary>
    /// The application resource LocalStrings, through which the views bind their texts
    /// </summary>
    public class ApplicationResources : INotifyPropertyChanged
    {
        private LocalizedStrings localizedStrings = new LocalizedStrings();

        public event PropertyChangedEventHandler PropertyChanged;

        public LocalizedStrings LocalizedStrings
        {
            get { return this.localizedStrings; }
            set
            {
                this.localizedStrings = value;
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LocalizedStrings"));
            }
        }
    }
}
