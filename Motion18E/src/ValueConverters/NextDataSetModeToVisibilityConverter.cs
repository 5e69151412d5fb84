/*
 * Shows the next-data-set field for any non-zero transition mode. The value must be a boxed int,
 * so 0, a long, a string or null all give Collapsed.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class NextDataSetModeToVisibilityConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("NextDataSetModeToVisibilityConverter");

        // 转换模式不为 0 时(指定后续数据集)可见
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is int mode && mode != 0 ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
