/*
 * Returns ZoomAndPanSelectedImg for a boxed true and ZoomAndPanImg for any other value. Both
 * static images are shared by every instance and are null until assigned. ConvertBack throws, so
 * use this converter only one-way.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class ZoomAndPanImageConverter : IValueConverter
    {
        public static ImageSource ZoomAndPanImg;
        public static ImageSource ZoomAndPanSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? ZoomAndPanSelectedImg : ZoomAndPanImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
