/*
 * Shows a homing control only for chosen homing methods. The converter parameter is a
 * comma-separated list of method numbers, and the bound value's text must equal one entry exactly.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class HomingBlockAndTorqueTimeVisConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("HomingBlockAndTorqueTimeVisConverter");

        private string[] homingMethodIndexArray;

        // 选中的回零方式序号在参数所列序号(逗号分隔)中时可见
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With parameter "17,18", value 18 gives Visible and value 19 Collapsed. Spaces are
            // not trimmed, so "17, 18" never matches 18, and a null value is always Collapsed.
            homingMethodIndexArray = parameter.ToString().Split(',');
            return homingMethodIndexArray.Contains(value?.ToString()) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
