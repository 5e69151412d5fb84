using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class AxisGridlinesDisplayImageConverter : IValueConverter
    {
        public static ImageSource GridLinesSettingCollaspedImg;
        public static ImageSource GridLinesSettingVisibleImg;
    }
}
