using Enums;
using LogView.Browser.ViewModels.LogFilters;
using Prism.Commands;
using Prism.Ioc;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LogView.Browser.ViewModels.Windows
{
    /// <summary>
    /// Holds the editing state for one filter row: which field is compared, the relation, the
    /// action, and a compare value for each value kind.
    /// </summary>
    internal class SuperFiltersSettingWindowViewModel : ViewModelBase
    {
        private int _selectedFieldType;
        private Type _relationEnumType;
        private int _selectedRelationType;
        private int _selectedActionType;
        private ObservableCollection<LogFilterBaseViewModel> _filters;
        private string _stringCompareValue;
        private int _enumCompareValue;
        private int _integerCompareValue;
        private DateTime _dateTimeCompareValue;
        /// <summary>
        /// Records which of the typed compare-value fields applies to the selected field.
        /// </summary>
        private Type _compareValueType;
        private LogFilterBaseViewModel? _selectedFilter;
        private ICommand? _addFilterCommand;
        private ICommand? _removeFilterCommand;
        private ICommand? _clearFiltersCommand;
    }
}
