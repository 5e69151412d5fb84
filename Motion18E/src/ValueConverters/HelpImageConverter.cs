/*
 * Gives HelpSelectedImg when the value is a boxed true, and HelpImg otherwise, even for null or
 * non-bool input. The static images are shared across instances and are null until set, and
 * converting back throws NotSupportedException.
 */
using LogView.Logger;
using Motion18E.Services;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class HelpImageConverter : IValueConverter
    {
        public static ImageSource HelpImg;
        public static ImageSource HelpSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? HelpSelectedImg : HelpImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
