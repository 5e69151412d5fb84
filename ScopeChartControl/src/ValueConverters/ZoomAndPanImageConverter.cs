/*
 * Turns a bound flag into the zoom-and-pan button image: the selected image for true, the plain
 * image otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class ZoomAndPanImageConverter : IValueConverter
    {
        public static ImageSource ZoomAndPanImg;
        public static ImageSource ZoomAndPanSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true matches; null or false gives ZoomAndPanImg, and an unassigned
            // field makes the result null.
            return value is true ? ZoomAndPanSelectedImg : ZoomAndPanImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: converting back throws.
            throw new NotSupportedException();
        }
    }
}
