/*
 * Chooses the Y-axes grouping image: grouped by units when the bound value is true, not grouped
 * otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class YAxesGroupImageConverter : IValueConverter
    {
        public static ImageSource YAxesNotGroupedImg;
        public static ImageSource YAxesGroupByUnitsImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true matches; any other value gives YAxesNotGroupedImg, which is null
            // until assigned.
            return value is true ? YAxesGroupByUnitsImg : YAxesNotGroupedImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that writes back throws.
            throw new NotSupportedException();
        }
    }
}
