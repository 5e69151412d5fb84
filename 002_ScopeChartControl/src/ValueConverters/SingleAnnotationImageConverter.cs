using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class SingleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource SingelAnnotationCollaspedImg;
        public static ImageSource SingelAnnotationVisibleImg;
    }
}
