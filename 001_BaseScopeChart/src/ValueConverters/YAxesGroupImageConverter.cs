using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class YAxesGroupImageConverter : IValueConverter
    {
        public static ImageSource YAxesNotGroupedImg;
        public static ImageSource YAxesGroupByUnitsImg;
    }
}
