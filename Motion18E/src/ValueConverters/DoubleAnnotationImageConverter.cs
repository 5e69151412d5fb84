/*
 * Maps a boxed true to DoubleAnnotationVisibleImg, and every other value, including false and
 * null, to DoubleAnnotationsCollapsedImg. The static images are shared by all instances and give
 * null until assigned, and reverse conversion throws NotSupportedException.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class DoubleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource DoubleAnnotationsCollapsedImg;
        public static ImageSource DoubleAnnotationVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? DoubleAnnotationVisibleImg : DoubleAnnotationsCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
