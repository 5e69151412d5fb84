/*
 * One parameter's display and edit data, with values, limits and labels kept as strings and the
 * description as a collection of strings. The properties shown write their fields directly and
 * raise no PropertyChanged, despite the ViewModelBase base, so a bound view sees only the values
 * present when it reads them. Callers must parse MinValue, MaxValue, DefaultValue and Fraction
 * themselves.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace Motion18E.Model
{
    public class ParameterList : ViewModelBase
    {
        private string _code;
        private string _currentValue;
        private int _currentValueIndex;
        private string _defaultValue;
        private ObservableCollection<string> _description;
        private string _minValue;
        private string _maxValue;
        private string _shortLabel;
        private string _longLabel;
        private string _logicalAddress;   
        private string _fraction; 
        private string _backgroundColor;
        private bool _isTextBox;
        private string _unitString;
        private string _ampOffOnly;
        private string _paraDataType;
        private bool _isParameterEnable;

        public string Code { get => _code; set => _code = value; }
        public string DefaultValue { get => _defaultValue; set => _defaultValue = value; }
        public ObservableCollection<string> Description { get => _description; set => _description = value; }
        public string MinValue { get => _minValue; set => _minValue = value; }
        public string MaxValue { get => _maxValue; set => _maxValue = value; }
        public string LongLabel { get => _longLabel; set => _longLabel = value; }
        public string LogicalAddress { get => _logicalAddress; set => _logicalAddress = value; }
        public string Fraction { get => _fraction; set => _fraction = value; }
        public string UnitString { get => _unitString; set => _unitString = value; }
        public string ParaDataType { get => _paraDataType; set => _paraDataType = value; }
    }
}
