/*
 * Chooses the display-mode switch image: the selected image when the bound value is true, the
 * plain image otherwise.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class DisplayModeSwitchImageConverter : IValueConverter
    {
        public static ImageSource DisplayModeSwitchImg;
        public static ImageSource DisplayModeSwitchSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Until DisplayModeSwitchSelectedImg or DisplayModeSwitchImg is assigned, the chosen
            // field is null and the binding gets null.
            return value is true ? DisplayModeSwitchSelectedImg : DisplayModeSwitchImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Writing back is not supported and throws.
            throw new NotSupportedException();
        }
    }
}
