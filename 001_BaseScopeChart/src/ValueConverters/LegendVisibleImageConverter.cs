using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class LegendVisibleImageConverter : IValueConverter
    {
        public static ImageSource LegendCollaspedImg;
        public static ImageSource LegendVisibleImg;
    }
}
