using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class VerticalStackTraceEnableImageConverter : IValueConverter
    {
        public static ImageSource CommonTraceImg;
        public static ImageSource VerticalStackTraceImg;
    }
}
