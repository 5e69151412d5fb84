using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class AxisGridlinesDisplayImageConverter : IValueConverter
    {
        public static ImageSource GridLinesSettingCollaspedImg;
        public static ImageSource GridLinesSettingVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? GridLinesSettingVisibleImg : GridLinesSettingCollaspedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
