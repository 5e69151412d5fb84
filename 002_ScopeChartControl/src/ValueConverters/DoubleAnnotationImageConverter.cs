using System.Windows.Data;
using System.Windows.Media;

namespace ScopeChartControl.ValueConverters
{
    public class DoubleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource DoubleAnnotationsCollaspedImg;
        public static ImageSource DoubleAnnotationVisibleImg;
    }
}
