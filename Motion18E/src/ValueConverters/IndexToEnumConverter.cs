/*
 * Converts between an enum value and its position in Enum.GetValues, which orders members by
 * underlying value, not by declaration.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class IndexToEnumConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("IndexToEnumConverter");

        private string paramClassName;

        // 枚举值 → 它在枚举中的序号
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Array.IndexOf(Enum.GetValues(value.GetType()), value);

        // 序号 → 参数所指枚举类型(完整类型名)的值
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            paramClassName = parameter.ToString();
            // Type.GetType needs the full type name, assembly-qualified unless the type lives in
            // this assembly or the core library. An index outside the enum's range throws
            // IndexOutOfRangeException.
            return Enum.GetValues(Type.GetType(paramClassName)).GetValue((int)value);
        }
    }
}
