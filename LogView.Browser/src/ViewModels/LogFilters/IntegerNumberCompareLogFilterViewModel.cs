/*
 * Keeps log items by comparing an integer field, by default the thread id, with CompareValue,
 * which starts at 0.
 */
using Enums;
using LogItemParser;
using System.Globalization;

namespace LogView.Browser.ViewModels.LogFilters
{
    public class IntegerNumberCompareLogFilterViewModel : CompareLogFilterViewModel<NumberRelationType, int>
    {
        public IntegerNumberCompareLogFilterViewModel() : base(LogFieldType.ThreadId, 0)
        {
        }

        public override bool Evaluate(LogItem item)
        {
            // Null, a decimal such as "3.5" or a value outside the int range fails under every
            // relation.
            if (!int.TryParse(item.GetField(FieldIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                return false;

            // For example, field "7" with Less and a compare value of 10 passes.
            return Relation switch
            {
                NumberRelationType.Less => number < CompareValue,
                NumberRelationType.Greater => number > CompareValue,
                _ => number == CompareValue,
            };
        }
    }
}
