/*
 * Shows the level value only when the bound value is exactly
 * TransitionCondition1Enum.StartRequestLevel. The constant pattern also turns null and values of
 * other types into Collapsed.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class TransitionValueLevelConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("TransitionValueLevelConverter");

        // 转换条件为 StartRequestLevel 时电平值可见
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DataSet.TransitionCondition1Enum.StartRequestLevel ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
