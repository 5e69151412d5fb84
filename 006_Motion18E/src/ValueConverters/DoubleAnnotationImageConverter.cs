using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class DoubleAnnotationImageConverter : IValueConverter
    {
        public static ImageSource DoubleAnnotationsCollaspedImg;
        public static ImageSource DoubleAnnotationVisibleImg;
    }
}
