/*
 * Picks the trace-layout image: the vertical-stack image when the bound value is true, the common
 * image otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class VerticalStackTraceEnableImageConverter : IValueConverter
    {
        public static ImageSource CommonTraceImg;
        public static ImageSource VerticalStackTraceImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true gives VerticalStackTraceImg; null, false or a non-bool gives
            // CommonTraceImg.
            return value is true ? VerticalStackTraceImg : CommonTraceImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back throws.
            throw new NotSupportedException();
        }
    }
}
