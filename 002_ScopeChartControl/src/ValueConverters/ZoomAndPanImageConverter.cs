using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class ZoomAndPanImageConverter : IValueConverter
    {
        public static ImageSource ZoomAndPanImg;
        public static ImageSource ZoomAndPanSelectedImg;
    }
}
