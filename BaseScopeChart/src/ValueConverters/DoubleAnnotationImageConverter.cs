/*
 * Maps an AnnotationMode to a button image for a one-way binding: Double gives
 * DoubleAnnotationVisibleImg, and any other value or null gives DoubleAnnotationsCollapsedImg.
 */
using BaseScopeChart.Model;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class DoubleAnnotationImageConverter : IValueConverter
    {
        /// <summary>
        /// Both images are static and start null, so Convert returns null until they are assigned.
        /// </summary>
        public static ImageSource DoubleAnnotationsCollapsedImg;
        public static ImageSource DoubleAnnotationVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is AnnotationMode.Double ? DoubleAnnotationVisibleImg : DoubleAnnotationsCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
