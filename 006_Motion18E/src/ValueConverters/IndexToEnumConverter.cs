using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class IndexToEnumConverter : IValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("IndexToEnumConverter");

        private string paramClassName;
    }
}
