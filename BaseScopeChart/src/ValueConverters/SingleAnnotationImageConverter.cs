/*
 * Maps an AnnotationMode to the single-annotation button image: Single gives
 * SingleAnnotationVisibleImg, and Double, any other mode or null gives
 * SingleAnnotationCollapsedImg.
 */
using BaseScopeChart.Model;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class SingleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource SingleAnnotationCollapsedImg;
        public static ImageSource SingleAnnotationVisibleImg;

        /// <summary>
        /// Together with the double-annotation converter, at most one of the two buttons shows its
        /// visible image for any one mode value.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is AnnotationMode.Single ? SingleAnnotationVisibleImg : SingleAnnotationCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
