/*
 * Keeps log items whose text field equals or contains CompareValue.
 */
using Enums;
using LogItemParser;

namespace LogView.Browser.ViewModels.LogFilters
{
    public class StringCompareLogFilterViewModel : CompareLogFilterViewModel<StringRelationType, string>
    {
        public StringCompareLogFilterViewModel() : base(LogFieldType.Text, string.Empty)
        {
        }

        public override bool Evaluate(LogItem item)
        {
            var field = item.GetField(FieldIndex);
            if (field == null)
                return false;

            // Both tests are ordinal and case-sensitive. With the default empty CompareValue,
            // Contains passes every item that has the field.
            return Relation == StringRelationType.Equal ? field == CompareValue : field.Contains(CompareValue);
        }
    }
}
