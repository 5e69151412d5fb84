using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class DisplayModeSwitchImageConverter : IValueConverter
    {
        public static ImageSource DisplayModeSwitchImg;
        public static ImageSource DisplayModeSwitchSelectedImg;
    }
}
