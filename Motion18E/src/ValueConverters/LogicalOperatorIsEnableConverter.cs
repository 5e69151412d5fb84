/*
 * Enables the logical-operator control only when transition condition 1 asks for a condition. Any
 * TransitionCondition1Enum other than ContinueWithoutCondition gives true, while null or a value
 * of another type gives false.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class LogicalOperatorIsEnableConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("LogicalOperatorIsEnableConverter");

        // 转换条件 1 不是无条件继续时逻辑运算符可用
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DataSet.TransitionCondition1Enum condition && condition != DataSet.TransitionCondition1Enum.ContinueWithoutCondition;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
