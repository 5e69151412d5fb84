using LogView.Logger;
using Motion18E.Services;
using MotorType;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class HelpImageConverter : IValueConverter
    {
        public static ImageSource HelpImg;
        public static ImageSource HelpSelectedImg;
    }
}
