/*
 * Colours a warning state: Faulted gives red, NoWarning gives green, and anything else, null
 * included, gives orange. The result is a brush parsed from the colour name.
 */
using Motion18E.Model;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Motion18E.ValueConverters
{
    public class WarningStateColorConverter : IValueConverter
    {
        private System.Windows.Media.BrushConverter brushConverter;

        // Faulted 红色, NoWarning 绿色, 其余状态橙色
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The BrushConverter is created on first use and reused by later calls on this
            // converter instance.
            brushConverter ??= new System.Windows.Media.BrushConverter();
            string color = value is WarningState.Faulted ? "Red" : value is WarningState.NoWarning ? "Green" : "Orange";
            return brushConverter.ConvertFromString(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
