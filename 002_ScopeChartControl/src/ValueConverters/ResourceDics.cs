using System.Windows;

namespace ScopeChartControl.ValueConverters
{
    public class ResourceDics
    {
        static ResourceDictionary itemsRes = null;
    }
}
