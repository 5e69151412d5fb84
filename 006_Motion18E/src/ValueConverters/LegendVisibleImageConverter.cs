using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class LegendVisibleImageConverter : IValueConverter
    {
        public static ImageSource LegendCollaspedImg;
        public static ImageSource LegendVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? LegendVisibleImg : LegendCollaspedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
