/*
 * Shows transition condition 2 whenever the bound logical operator is anything other than None. A
 * null value or a value that is not a LogicalOperatorEnum collapses it just as None does.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class TransitionCondition2Converter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("TransitionCondition2Converter");

        // 逻辑运算符不为 None 时转换条件 2 可见
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DataSet.LogicalOperatorEnum op && op != DataSet.LogicalOperatorEnum.None ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
