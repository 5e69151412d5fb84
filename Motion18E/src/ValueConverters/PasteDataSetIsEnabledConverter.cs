/*
 * Enables paste only when exactly two values are bound and they differ by Equals. Selected set 3
 * with copied set 5 gives true, 3 with 3 gives false, and two nulls count as equal.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class PasteDataSetIsEnabledConverter : IMultiValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("PasteDataSetIsEnabledConverter");

        // 值: 选中的数据集号与复制的数据集号; 两者不同时可粘贴
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => values.Length == 2 && !Equals(values[0], values[1]);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
