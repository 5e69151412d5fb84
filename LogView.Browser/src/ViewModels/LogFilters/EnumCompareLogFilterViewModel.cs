using Enums;
using LogItemParser;

namespace LogView.Browser.ViewModels.LogFilters
{
    /// <summary>
    /// Compares a field holding a log-type code with the code at CompareValue in LogTypes.All.
    /// </summary>
    public class EnumCompareLogFilterViewModel : CompareLogFilterViewModel<EnumRelationType, int>
    {
        public EnumCompareLogFilterViewModel() : base(LogFieldType.LogType, 0)
        {
        }

        public override bool Evaluate(LogItem item)
        {
            var index = Array.IndexOf(LogTypes.All, item.GetField(FieldIndex));
            if (index < 0)
                return false;

            return (Relation == EnumRelationType.Equal) == (index == CompareValue);
        }
    }
}
