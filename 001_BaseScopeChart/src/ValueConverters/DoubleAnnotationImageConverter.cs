using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class DoubleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource DoubleAnnotationsCollaspedImg;
        public static ImageSource DoubleAnnotationVisibleImg;
    }
}
