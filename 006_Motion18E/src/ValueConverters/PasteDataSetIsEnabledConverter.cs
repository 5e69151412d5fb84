using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    public class PasteDataSetIsEnabledConverter : IMultiValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("PasteDataSetIsEnabledConverter");
    }
}
