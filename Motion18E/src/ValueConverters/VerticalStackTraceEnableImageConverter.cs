/*
 * Returns VerticalStackTraceImg for a boxed true and CommonTraceImg for any other value. Both
 * images are static, shared by every instance and null until assigned. ConvertBack throws
 * NotSupportedException, so only one-way bindings work.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class VerticalStackTraceEnableImageConverter : IValueConverter
    {
        public static ImageSource CommonTraceImg;
        public static ImageSource VerticalStackTraceImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? VerticalStackTraceImg : CommonTraceImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
