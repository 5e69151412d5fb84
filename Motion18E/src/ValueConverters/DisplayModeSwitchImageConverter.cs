/*
 * Returns DisplayModeSwitchSelectedImg when the bound value is a boxed true, and
 * DisplayModeSwitchImg for anything else, null included. Both images are static fields shared
 * across instances and null until set, and the binding must be one-way because ConvertBack throws.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class DisplayModeSwitchImageConverter : IValueConverter
    {
        public static ImageSource DisplayModeSwitchImg;
        public static ImageSource DisplayModeSwitchSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? DisplayModeSwitchSelectedImg : DisplayModeSwitchImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
