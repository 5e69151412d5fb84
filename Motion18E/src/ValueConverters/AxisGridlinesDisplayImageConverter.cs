/*
 * Chooses the gridline button image. Only a boxed true returns GridLinesSettingVisibleImg, and
 * false, null or anything else returns the collapsed image. Both images are static, shared by
 * every instance and null until assigned, and ConvertBack throws NotSupportedException.
 */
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
        public static ImageSource GridLinesSettingCollapsedImg;
        public static ImageSource GridLinesSettingVisibleImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? GridLinesSettingVisibleImg : GridLinesSettingCollapsedImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
