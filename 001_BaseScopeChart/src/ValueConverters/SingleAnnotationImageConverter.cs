using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace BaseScopeChart.ValueConverters
{
    public partial class SingleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource SingelAnnotationCollaspedImg;
        public static ImageSource SingelAnnotationVisibleImg;
    }
}
