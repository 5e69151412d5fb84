using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class HelpImageConverter : IValueConverter
    {
        public static ImageSource HelpImg;
        public static ImageSource HelpSelectedImg;
    }
}
