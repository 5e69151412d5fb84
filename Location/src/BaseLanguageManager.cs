/*
 * Declares a language manager's state: resource managers and a resource path shared statically
 * with subclasses, a lazily created instance, the current culture and language, string-keyed
 * resource and cache stores, and change events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Location
{
    public class BaseLanguageManager : INotifyPropertyChanged
    {
        protected static string customResourcePath;
        protected static List<ResourceManager> _resourceManagers;

        /// <summary>
        /// Lazy defers creating the single shared instance until its Value is first read.
        /// </summary>
        private static readonly Lazy<BaseLanguageManager> _lazy;
        private CultureInfo _currentLanguage;
        public event PropertyChangedEventHandler PropertyChanged;
        private Dictionary<string, LanguageResource> _resourceStore;
        public bool forceUILanguage;
        private Language _language;
        private Dictionary<string, string> _resourceCache;

        public delegate void LanguageChangedHandler(object sender, LanguageChangedEventArgs e);

        public event LanguageChangedHandler LanguageChanged;
    }
}
