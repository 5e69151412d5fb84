using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class DisplayModeSwitchImageConverter : IValueConverter
    {
        public static ImageSource DisplayModeSwitchImg;
        public static ImageSource DisplayModeSwitchSelectedImg;
    }
}
