/*
 * Shows Setting A controls by homing method, using the first ComboBox among the bound values and
 * comparing its SelectedIndex text with the comma-separated entries in the parameter.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class HomingMethodSettingAConverter : IMultiValueConverter
    {
        private ComboBox cbox;
        private static readonly ICommonLogger _logger;

        // 值中的回零方式下拉框所选序号在参数所列序号(逗号分隔)中时可见
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            cbox = values.OfType<ComboBox>().FirstOrDefault();
            // With no ComboBox the result is Collapsed. A ComboBox with nothing selected has index
            // -1, which matches only if the list contains "-1".
            return cbox != null && parameter.ToString().Split(',').Contains(cbox.SelectedIndex.ToString()) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
