/*
 * Enables transition value 2 when the first LogicalOperatorEnum among the values is not None and
 * the first TransitionCondition1Enum is not ContinueWithoutCondition. The values are picked by
 * type, not by position. A missing type falls back to that enum's zero value before the
 * comparison.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class TransitionValue2EnableConverter : IMultiValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("TransitionValue2EnableConverter");

        // 值: 逻辑运算符与转换条件 2; 运算符不为 None 且条件 2 不是无条件继续时可用
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            => values.OfType<DataSet.LogicalOperatorEnum>().FirstOrDefault() != DataSet.LogicalOperatorEnum.None
                && values.OfType<DataSet.TransitionCondition1Enum>().FirstOrDefault() != DataSet.TransitionCondition1Enum.ContinueWithoutCondition;

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
