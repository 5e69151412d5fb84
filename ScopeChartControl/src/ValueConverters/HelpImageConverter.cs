/*
 * Turns a bound flag into the help button image: the selected image for true, the plain image
 * otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class HelpImageConverter : IValueConverter
    {
        public static ImageSource HelpImg;
        public static ImageSource HelpSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true matches; any other value, null included, gives HelpImg.
            return value is true ? HelpSelectedImg : HelpImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back throws.
            throw new NotSupportedException();
        }
    }
}
