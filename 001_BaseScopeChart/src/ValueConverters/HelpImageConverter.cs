using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class HelpImageConverter : IValueConverter
    {
        public static ImageSource HelpImg;
        public static ImageSource HelpSelectedImg;
    }
}
