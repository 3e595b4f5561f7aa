// A plain stand-in for Silverlight's System.IO.IsolatedStorage.IsolatedStorageSettings, for the build here
// only: the settings are kept in memory. The Silverlight build uses Silverlight's own.
using System.Collections.Generic;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        /// <summary>
        /// Silverlight's class also has Contains, TryGetValue and Save; this stub has only these
        /// members.
        /// </summary>
        private static IsolatedStorageSettings applicationSettings = new IsolatedStorageSettings();

        private Dictionary<string, object> settings = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings
        {
            get { return applicationSettings; }
        }

        /// <summary>
        /// Gets or sets a setting; the get throws KeyNotFoundException for a missing key
        /// </summary>
        /// <param name="key">The setting's key</param>
        public object this[string key]
        {
            get { return this.settings[key]; }
            set { this.settings[key] = value; }
        }

        /// <summary>
        /// Removes a setting
        /// </summary>
        /// <param name="key">The setting's key</param>
        /// <returns>Whether the setting was there</returns>
        public bool Remove(string key)
        {
            return this.settings.Remove(key);
        }
    }
}
