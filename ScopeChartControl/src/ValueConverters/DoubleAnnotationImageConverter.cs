/*
 * Maps a bound flag to the double-annotation button image: the visible image for true, the
 * collapsed image otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class DoubleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource DoubleAnnotationsCollapsedImg;
        public static ImageSource DoubleAnnotationVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true picks the visible image; false, null or a non-bool value falls to
            // the collapsed one.
            return value is true ? DoubleAnnotationVisibleImg : DoubleAnnotationsCollapsedImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that tries to convert back throws.
            throw new NotSupportedException();
        }
    }
}
