/*
 * Shows the Setting D controls whenever the bound data-set type is anything other than None. A
 * null value or a value that is not a DataSetTypeEnum is treated like None and collapses them.
 */
using LogView.Logger;
using Motion18E.Model._18P;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class SettingDControlConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("SettingDConverter");

        // 数据集类型不为 None 时 Setting D 的控件可见
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DataSet.DataSetTypeEnum type && type != DataSet.DataSetTypeEnum.None ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
