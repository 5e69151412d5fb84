/*
 * WPF converter from a boolean to Visibility that works for one-way bindings only.
 */
using LogView.Logger;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Motion18E.Model
{
    public sealed partial class BoolToVisibilityConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger;

        /// <summary>
        /// Only a boxed true gives Visible; false, null or any value that is not a bool gives
        /// Collapsed.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is true ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Always throws, so a two-way binding fails when it writes back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
