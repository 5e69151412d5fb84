using Enums;

namespace LogView.Browser.ViewModels.LogFilters
{
    /// <summary>
    /// A filter whose relation is one of TRelation's values and whose compare value is a TValue.
    /// </summary>
    public abstract class CompareLogFilterViewModel<TRelation, TValue> : LogFilterBaseViewModel
        where TRelation : struct, Enum
    {
        private TRelation _relation;
        private TValue _compareValue;

        protected CompareLogFilterViewModel(LogFieldType fieldType, TValue compareValue) : base(fieldType)
        {
            _compareValue = compareValue;
        }

        public TRelation[] Relations => Enum.GetValues<TRelation>();

        public TRelation Relation
        {
            get => _relation;
            set => SetProperty(ref _relation, value);
        }

        public TValue CompareValue
        {
            get => _compareValue;
            set => SetProperty(ref _compareValue, value);
        }
    }
}
