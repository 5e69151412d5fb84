/*
 * Gives YAxesGroupByUnitsImg when the value is a boxed true, and YAxesNotGroupedImg for false,
 * null or anything else. The static images are shared by all instances and are null until set, and
 * reverse conversion throws NotSupportedException.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class YAxesGroupImageConverter : IValueConverter
    {
        public static ImageSource YAxesNotGroupedImg;
        public static ImageSource YAxesGroupByUnitsImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? YAxesGroupByUnitsImg : YAxesNotGroupedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
