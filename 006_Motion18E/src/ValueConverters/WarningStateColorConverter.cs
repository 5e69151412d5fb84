using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class WarningStateColorConverter : IValueConverter
    {
        private System.Windows.Media.BrushConverter brushConverter;
    }
}
