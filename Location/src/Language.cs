/*
 * Defines the supported languages, event arguments carrying a language string, a key-value
 * resource entry, and an attribute giving a resource folder and name.
 */
using System;
using System.Resources;

namespace Location
{
    public enum Language
    {
        /// <summary>
        /// Members take the underlying values 0 and 1 in declaration order.
        /// </summary>
        English,
        Chinese,
    }

    public class LanguageChangedEventArgs : EventArgs
    {
        private string language;
    }

    public class LanguageResource
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class ResourceAttribute : Attribute
    {
        public string Folder { get; set; }
        public string Name { get; set; }
    }
}
