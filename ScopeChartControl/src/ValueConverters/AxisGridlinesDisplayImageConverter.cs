/*
 * Picks the gridlines button image for a bound flag: the visible image for true, the collapsed
 * image otherwise. Both images sit in static fields that stay null until code assigns them.
 */
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class AxisGridlinesDisplayImageConverter : IValueConverter
    {
        public static ImageSource GridLinesSettingCollapsedImg;
        public static ImageSource GridLinesSettingVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool true matches; false, null or a value of any other type gives the
            // collapsed image.
            return value is true ? GridLinesSettingVisibleImg : GridLinesSettingCollapsedImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a binding that writes back through this converter throws.
            throw new NotSupportedException();
        }
    }
}
