/*
 * Enables transition condition 2 when the first TransitionCondition1Enum among the values is not
 * ContinueWithoutCondition and the first LogicalOperatorEnum is not None. Only the types of the
 * bound values matter, not their order. If either type is missing, FirstOrDefault yields that
 * enum's zero value, which is then compared like any other.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class TransitionCondition2EnableConverter : IMultiValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("TransitionCondition2EnableConverter");

        // 值: 转换条件 1 与逻辑运算符; 条件 1 不是无条件继续且运算符不为 None 时可用
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => values.OfType<DataSet.TransitionCondition1Enum>().FirstOrDefault() != DataSet.TransitionCondition1Enum.ContinueWithoutCondition
                && values.OfType<DataSet.LogicalOperatorEnum>().FirstOrDefault() != DataSet.LogicalOperatorEnum.None;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
