using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class VerticalStackTraceEnableImageConverter : IValueConverter
    {
        public static ImageSource CommonTraceImg;
        public static ImageSource VerticalStackTraceImg;
    }
}
