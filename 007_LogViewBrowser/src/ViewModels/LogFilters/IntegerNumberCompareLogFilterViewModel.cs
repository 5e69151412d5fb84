using Enums;
using LogItemParser;
using System.Globalization;

namespace LogView.Browser.ViewModels.LogFilters
{
    public class IntegerNumberCompareLogFilterViewModel : LogFilterBaseViewModel
    {
        private NumberRelationType _relation;
        private int _compareValue;

        public IntegerNumberCompareLogFilterViewModel() : base(LogFieldType.ThreadId)
        {
        }

        public NumberRelationType[] Relations => Enum.GetValues<NumberRelationType>();

        public NumberRelationType Relation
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
            if (!int.TryParse(item.GetField(FieldIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                return false;

            return _relation switch
            {
                NumberRelationType.Less => number < _compareValue,
                NumberRelationType.Greater => number > _compareValue,
                _ => number == _compareValue,
            };
        }
    }
}
