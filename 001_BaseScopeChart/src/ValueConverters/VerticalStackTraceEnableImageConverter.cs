using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class VerticalStackTraceEnableImageConverter : IValueConverter
    {
        public static ImageSource CommonTraceImg;
        public static ImageSource VerticalStackTraceImg;
    }
}
