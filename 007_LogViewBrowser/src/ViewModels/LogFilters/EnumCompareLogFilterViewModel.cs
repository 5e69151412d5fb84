using Enums;
using LogItemParser;

namespace LogView.Browser.ViewModels.LogFilters
{
    /// <summary>
    /// Compares a field holding a log-type code with the code at CompareValue in LogTypes.All.
    /// </summary>
    public class EnumCompareLogFilterViewModel : LogFilterBaseViewModel
    {
        private EnumRelationType _relation;
        private int _compareValue;

        public EnumCompareLogFilterViewModel() : base(LogFieldType.LogType)
        {
        }

        public EnumRelationType[] Relations => Enum.GetValues<EnumRelationType>();

        public EnumRelationType Relation
        {
            get => _relation;
            set => SetProperty(ref _relation, value);
        }

        public int CompareValue
        {
            get => _compareValue;
            set => SetProperty(ref _compareValue, value);
        }

        public override bool Evalute(LogItem item)
        {
            var index = Array.IndexOf(LogTypes.All, item.GetField(FieldIndex));
            if (index < 0)
                return false;

            return (_relation == EnumRelationType.Equal) == (index == _compareValue);
        }
    }
}
