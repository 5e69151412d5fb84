/*
 * Returns LegendVisibleImg only for a boxed true, and LegendCollapsedImg for false, null or any
 * other value. The two static images are shared by all instances and are null until assigned, and
 * ConvertBack throws.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class LegendVisibleImageConverter : IValueConverter
    {
        public static ImageSource LegendCollapsedImg;
        public static ImageSource LegendVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? LegendVisibleImg : LegendCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
