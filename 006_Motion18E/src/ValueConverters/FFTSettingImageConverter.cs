using LogView.Logger;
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
    }
}
