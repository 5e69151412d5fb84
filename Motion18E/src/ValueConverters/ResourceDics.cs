/*
 * Holds one private static ResourceDictionary field, configRd, shared by every instance.
 */
using System.Windows;

namespace Motion18E.ValueConverters
{
    public class ResourceDics
    {
        private static ResourceDictionary configRd;
    }
}
