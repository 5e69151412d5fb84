using LogView.Logger;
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
    }
}
