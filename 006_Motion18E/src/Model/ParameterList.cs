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
    }
}
