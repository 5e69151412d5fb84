/*
 * Returns the selected FFT image when the bound value is true and the plain one otherwise, reading
 * both from static fields assigned elsewhere.
 */
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    /// <summary>
    /// 从Bool值得转换成对应的图片资源
    /// </summary>
    public class FFTSettingImageConverter : IValueConverter
    {
        public static ImageSource FFTSettingImg;
        public static ImageSource FFTSettingSelectedImg;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool true is the only match; null, false or a non-bool gives FFTSettingImg,
            // and an unassigned field yields null.
            return value is true ? FFTSettingSelectedImg : FFTSettingImg;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter: converting back throws.
            throw new NotSupportedException();
        }
    }
}
