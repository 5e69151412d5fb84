using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class YAxesGroupImageConverter : IValueConverter
    {
        public static ImageSource YAxesNotGroupedImg;
        public static ImageSource YAxesGroupByUnitsImg;
    }
}
