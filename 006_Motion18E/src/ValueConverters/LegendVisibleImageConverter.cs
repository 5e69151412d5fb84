using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class LegendVisibleImageConverter : IValueConverter
    {
        public static ImageSource LegendCollaspedImg;
        public static ImageSource LegendVisibleImg;
    }
}
