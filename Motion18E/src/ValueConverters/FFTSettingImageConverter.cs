/*
 * Shows FFTSettingSelectedImg for a boxed true and FFTSettingImg for anything else. Both static
 * images are shared by every instance and are null until assigned. ConvertBack always throws, so
 * bind one-way.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class FFTSettingImageConverter : IValueConverter
    {
        public static ImageSource FFTSettingImg;
        public static ImageSource FFTSettingSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? FFTSettingSelectedImg : FFTSettingImg;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
