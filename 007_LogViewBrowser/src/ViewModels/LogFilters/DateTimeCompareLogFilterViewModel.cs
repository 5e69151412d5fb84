using Enums;
using LogItemParser;
using System.Globalization;

namespace LogView.Browser.ViewModels.LogFilters
{
    public class DateTimeCompareLogFilterViewModel : LogFilterBaseViewModel
    {
        private NumberRelationType _relation;
        private DateTime _compareValue = DateTime.Today;

        public DateTimeCompareLogFilterViewModel() : base(LogFieldType.Time)
        {
        }

        public NumberRelationType[] Relations => Enum.GetValues<NumberRelationType>();

        /// <summary>
        /// Less is earlier than the compare value, Greater later.
        /// </summary>
        public NumberRelationType Relation
        {
            get => _relation;
            set => SetProperty(ref _relation, value);
        }

        public DateTime CompareValue
        {
            get => _compareValue;
            set => SetProperty(ref _compareValue, value);
        }

        public override bool Evalute(LogItem item)
        {
            if (!DateTime.TryParse(item.GetField(FieldIndex), CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                return false;

            return _relation switch
            {
                NumberRelationType.Less => time < _compareValue,
                NumberRelationType.Greater => time > _compareValue,
                _ => time == _compareValue,
            };
        }
    }
}
