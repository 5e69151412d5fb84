/*
 * Returns SingleAnnotationVisibleImg for a boxed true, and SingleAnnotationCollapsedImg for false,
 * null or any other input. Both images are static, shared by every converter instance and null
 * until set, and ConvertBack throws NotSupportedException.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class SingleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource SingleAnnotationCollapsedImg;
        public static ImageSource SingleAnnotationVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? SingleAnnotationVisibleImg : SingleAnnotationCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
