using LogView.Logger;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Motion18E.ValueConverters
{
    internal class TransitionValue2EnableConverter : IMultiValueConverter
    {
        private static readonly ICommonLogger _logger = LoggerFactory.Create("TransitionValue2EnableConverter");
    }
}
