using Enums;
using LogItemParser;

namespace LogView.Browser.ViewModels.LogFilters
{
    public class StringCompareLogFilterViewModel : LogFilterBaseViewModel
    {
        private StringRelationType _relation;
        private string _compareValue = string.Empty;

        public StringCompareLogFilterViewModel() : base(LogFieldType.Text)
        {
        }

        public StringRelationType[] Relations => Enum.GetValues<StringRelationType>();

        public StringRelationType Relation
        {
            get => _relation;
            set => SetProperty(ref _relation, value);
        }

        public string CompareValue
        {
            get => _compareValue;
            set => SetProperty(ref _compareValue, value);
        }

        public override bool Evalute(LogItem item)
        {
            var field = item.GetField(FieldIndex);
            if (field == null)
                return false;

            return _relation == StringRelationType.Equal ? field == _compareValue : field.Contains(_compareValue);
        }
    }
}
