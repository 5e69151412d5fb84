/*
 * Backs a window for building filters: the user picks a field, a relation, include or exclude, and
 * a compare value. Choosing a field sets which relation enum and which value type apply.
 * AddFilterCommand branches on that value type to resolve a matching filter view model and add it
 * to Filters. The main window reads Filters after the dialog closes.
 */
using Enums;
using LogView.Browser.ViewModels.LogFilters;
using Prism.Commands;
using Prism.Ioc;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LogView.Browser.ViewModels.Windows
{
    internal class SuperFiltersSettingWindowViewModel : ViewModelBase
    {
        private readonly IContainerProvider _container;
        private int _selectedFieldType;
        /// <summary>
        /// Enum type whose values Relations lists; SelectedFieldType sets it.
        /// </summary>
        private Type _relationEnumType;
        private int _selectedRelationType;
        private int _selectedActionType;
        private ObservableCollection<LogFilterBaseViewModel> _filters;
        private string _stringCompareValue;
        private int _enumCompareValue;
        private int _integerCompareValue;
        private DateTime _dateTimeCompareValue;
        /// <summary>
        /// typeof(Enum) here marks the log type field; AddFilterCommand compares against these four
        /// Type values.
        /// </summary>
        private Type _compareValueType;
        private LogFilterBaseViewModel? _selectedFilter;
        private ICommand? _addFilterCommand;
        private ICommand? _removeFilterCommand;
        private ICommand? _clearFiltersCommand;

        /// <summary>
        /// Edits a copy of the given filters; Filters holds the result.
        /// </summary>
        public SuperFiltersSettingWindowViewModel(IContainerProvider container, IEnumerable<LogFilterBaseViewModel> filters)
        {
            _container = container;
            // The collection is new, so adding and removing here does not touch the caller's list;
            // the filter objects themselves are the same instances.
            _filters = new ObservableCollection<LogFilterBaseViewModel>(filters);
            _stringCompareValue = string.Empty;
            _dateTimeCompareValue = DateTime.Today;
            _relationEnumType = typeof(NumberRelationType);
            // The starting pair matches the pair the Time field sets.
            _compareValueType = typeof(DateTime);
        }

        public ObservableCollection<LogFilterBaseViewModel> Filters => _filters;

        public LogFilterBaseViewModel? SelectedFilter
        {
            get => _selectedFilter;
            set => SetProperty(ref _selectedFilter, value);
        }

        /// <summary>
        /// SelectedFieldType casts its index straight to LogFieldType, which matches this array
        /// only while the enum's values run 0, 1, 2 in declaration order.
        /// </summary>
        public LogFieldType[] FieldTypes => Enum.GetValues<LogFieldType>();

        /// <summary>
        /// Index of the field in FieldTypes. The field's kind picks the relations and the compare
        /// value that apply.
        /// </summary>
        public int SelectedFieldType
        {
            get => _selectedFieldType;
            set
            {
                // For example, picking ThreadId gives NumberRelationType with int. Any field other
                // than Time, LogType or ThreadId falls to string relations with a string value.
                SetProperty(ref _selectedFieldType, value);
                (_relationEnumType, _compareValueType) = (LogFieldType)value switch
                {
                    LogFieldType.Time => (typeof(NumberRelationType), typeof(DateTime)),
                    LogFieldType.LogType => (typeof(EnumRelationType), typeof(Enum)),
                    LogFieldType.ThreadId => (typeof(NumberRelationType), typeof(int)),
                    _ => (typeof(StringRelationType), typeof(string)),
                };
                RaisePropertyChanged(nameof(Relations));
                RaisePropertyChanged(nameof(CompareValueType));
                // Resets to the first relation, because the old index may not exist in the new
                // relation enum.
                SelectedRelationType = 0;
            }
        }

        /// <summary>
        /// SelectedRelationType indexes into this array, and AddFilterCommand casts that index back
        /// to the relation enum.
        /// </summary>
        public Array Relations => Enum.GetValues(_relationEnumType);

        public int SelectedRelationType
        {
            get => _selectedRelationType;
            set => SetProperty(ref _selectedRelationType, value);
        }

        /// <summary>
        /// 0 includes the matching items, 1 excludes them.
        /// </summary>
        public int SelectedActionType
        {
            get => _selectedActionType;
            set => SetProperty(ref _selectedActionType, value);
        }

        public Type CompareValueType => _compareValueType;

        public string StringCompareValue
        {
            get => _stringCompareValue;
            set => SetProperty(ref _stringCompareValue, value);
        }

        /// <summary>
        /// Index of the code in LogTypes.All.
        /// </summary>
        public int EnumCompareValue
        {
            get => _enumCompareValue;
            set => SetProperty(ref _enumCompareValue, value);
        }

        public int IntegerCompareValue
        {
            get => _integerCompareValue;
            set => SetProperty(ref _integerCompareValue, value);
        }

        public DateTime DateTimeCompareValue
        {
            get => _dateTimeCompareValue;
            set => SetProperty(ref _dateTimeCompareValue, value);
        }

        /// <summary>
        /// Adds a filter of the kind the selected field needs, with the chosen relation, action and
        /// compare value.
        /// </summary>
        public ICommand AddFilterCommand => _addFilterCommand ??= new DelegateCommand(
            () =>
            {
                LogFilterBaseViewModel filter;
                if (_compareValueType == typeof(DateTime))
                {
                    var dateTimeFilter = _container.Resolve<DateTimeCompareLogFilterViewModel>();
                    // Casting the index gives the enum value at that index only while the enum's
                    // values are numbered from 0 in order.
                    dateTimeFilter.Relation = (NumberRelationType)_selectedRelationType;
                    dateTimeFilter.CompareValue = _dateTimeCompareValue;
                    filter = dateTimeFilter;
                }
                else if (_compareValueType == typeof(int))
                {
                    var integerFilter = _container.Resolve<IntegerNumberCompareLogFilterViewModel>();
                    integerFilter.Relation = (NumberRelationType)_selectedRelationType;
                    integerFilter.CompareValue = _integerCompareValue;
                    filter = integerFilter;
                }
                else if (_compareValueType == typeof(Enum))
                {
                    var enumFilter = _container.Resolve<EnumCompareLogFilterViewModel>();
                    enumFilter.Relation = (EnumRelationType)_selectedRelationType;
                    // Receives the selected index into LogTypes.All, not a code string.
                    enumFilter.CompareValue = _enumCompareValue;
                    filter = enumFilter;
                }
                else
                {
                    var stringFilter = _container.Resolve<StringCompareLogFilterViewModel>();
                    stringFilter.Relation = (StringRelationType)_selectedRelationType;
                    stringFilter.CompareValue = _stringCompareValue;
                    filter = stringFilter;
                }

                // Every filter kind stores the field as its index in FieldTypes.
                filter.FieldIndex = _selectedFieldType;
                // Any action value other than 0 makes an exclude filter.
                filter.IsInclude = _selectedActionType == 0;
                _filters.Add(filter);
            });

        public ICommand RemoveFilterCommand => _removeFilterCommand ??= new DelegateCommand(
            () => _filters.Remove(_selectedFilter!));

        /// <summary>
        /// After clearing, the main window takes an empty list once the window closes.
        /// </summary>
        public ICommand ClearFiltersCommand => _clearFiltersCommand ??= new DelegateCommand(
            () => _filters.Clear());
    }
}
