/*
 * Keeps log items by comparing the date-time in a field, by default Time, with CompareValue, which
 * starts at today's midnight.
 */
using Enums;
using LogItemParser;
using System.Globalization;

namespace LogView.Browser.ViewModels.LogFilters
{
    /// <summary>
    /// Less is earlier than the compare value, Greater later.
    /// </summary>
    public class DateTimeCompareLogFilterViewModel : CompareLogFilterViewModel<NumberRelationType, DateTime>
    {
        public DateTimeCompareLogFilterViewModel() : base(LogFieldType.Time, DateTime.Today)
        {
        }

        public override bool Evaluate(LogItem item)
        {
            // A missing field or unparsable text fails the item under every relation. Parsing uses
            // the invariant culture.
            if (!DateTime.TryParse(item.GetField(FieldIndex), CultureInfo.InvariantCulture, DateTimeStyles.None, out var time))
                return false;

            // Equal needs an exact tick match, so with the default compare value only items
            // stamped exactly midnight today pass.
            return Relation switch
            {
                NumberRelationType.Less => time < CompareValue,
                NumberRelationType.Greater => time > CompareValue,
                _ => time == CompareValue,
            };
        }
    }
}
