using Enums;
using LogItemParser;

namespace LogView.Browser.ViewModels.LogFilters
{
    /// <summary>
    /// A filter compares the field at FieldIndex of each log item with a compare value. Include
    /// filters keep only the items they match, exclude filters hide them.
    /// </summary>
    public abstract class LogFilterBaseViewModel : ViewModelBase
    {
        private int _fieldIndex;
        private bool _isInclude = true;

        protected LogFilterBaseViewModel(LogFieldType fieldType)
        {
            _fieldIndex = (int)fieldType;
        }

        public int FieldIndex
        {
            get => _fieldIndex;
            set => SetProperty(ref _fieldIndex, value);
        }

        public bool IsInclude
        {
            get => _isInclude;
            set => SetProperty(ref _isInclude, value);
        }

        /// <summary>
        /// True when the field reads as the filter's kind and stands in the relation to the compare
        /// value. IsInclude does not change the result: the caller applies it.
        /// </summary>
        public abstract bool Evaluate(LogItem item);
    }
}
