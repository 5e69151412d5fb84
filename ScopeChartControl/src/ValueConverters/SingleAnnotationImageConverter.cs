/*
 * Maps a bound flag to the single-annotation button image: visible for true, collapsed otherwise,
 * with both images in static fields.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class SingleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource SingleAnnotationCollapsedImg;
        public static ImageSource SingleAnnotationVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true matches; false, null or a non-bool value gives the collapsed
            // image, which is null until assigned.
            return value is true ? SingleAnnotationVisibleImg : SingleAnnotationCollapsedImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: converting back throws.
            throw new NotSupportedException();
        }
    }
}
