using LogView.Logger;
using System.Windows;
using System.Windows.Data;

namespace Motion18E.Model
{
    public sealed partial class BoolToVisibilityConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger;
    }
}
