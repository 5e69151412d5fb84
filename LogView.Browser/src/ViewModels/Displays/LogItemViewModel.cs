using LogItemParser;

namespace LogView.Browser.ViewModels.Displays
{
    /// <summary>
    /// One log entry for the details window.
    /// </summary>
    public class LogItemViewModel : ViewModelBase
    {
        private readonly LogItem _logItem;

        public LogItemViewModel(LogItem logItem)
        {
            _logItem = logItem;
        }

        /// <summary>
        /// The entry's text.
        /// </summary>
        public string Info => _logItem.Text;
    }
}
