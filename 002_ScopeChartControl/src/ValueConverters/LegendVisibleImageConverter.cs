using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class LegendVisibleImageConverter : IValueConverter
    {
        public static ImageSource LegendCollaspedImg;
        public static ImageSource LegendVisibleImg;
    }
}
