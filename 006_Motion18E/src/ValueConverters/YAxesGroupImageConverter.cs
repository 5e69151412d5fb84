using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class YAxesGroupImageConverter : IValueConverter
    {
        public static ImageSource YAxesNotGroupedImg;
        public static ImageSource YAxesGroupByUnitsImg;
    }
}
