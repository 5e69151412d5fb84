/*
 * Checks the four log filter view models against a tab-separated log line and a one-field line.
 * Each test builds one filter and then changes its relation, compare value, include flag or field
 * index in turn. After each change it asserts what Evaluate gives, so every assert depends on the
 * state the lines before it left.
 */
using Enums;
using LogItemParser;
using LogView.Browser.ViewModels.LogFilters;
using Xunit;

namespace Tests.LogViewBrowser
{
    public class LogFilterTests
    {
        /// <summary>
        /// Tab-separated time, log type, text and integer fields; the filters read C91 as the type,
        /// Motor started as the text and 12 as the number.
        /// </summary>
        private static readonly LogItem Item = LogItem.ParseFromString("2024-05-06 07:08:09\tC91\tMotor started\t12");
        /// <summary>
        /// One field only: the date filter treats it as a non-date and the Equal text filter does
        /// not match it.
        /// </summary>
        private static readonly LogItem ShortItem = LogItem.ParseFromString("started");

        [Fact]
        public void TextFilterMatchesByItsRelationWhetherIncludeOrExclude()
        {
            var filter = new StringCompareLogFilterViewModel { CompareValue = "started" };
            Assert.True(filter.Evaluate(Item));
            filter.IsInclude = false;
            // Excluding does not flip the result; the default relation still finds started inside
            // Motor started.
            Assert.True(filter.Evaluate(Item));
            filter.Relation = StringRelationType.Equal;
            // Equal needs the whole text, so the substring started no longer matches.
            Assert.False(filter.Evaluate(Item));
            filter.CompareValue = "Motor started";
            Assert.True(filter.Evaluate(Item));
            Assert.False(filter.Evaluate(ShortItem));
        }

        [Fact]
        public void IntegerFilterComparesTheFieldAndSkipsNonIntegers()
        {
            var filter = new IntegerNumberCompareLogFilterViewModel { CompareValue = 12 };
            Assert.True(filter.Evaluate(Item));
            filter.Relation = NumberRelationType.Less;
            Assert.False(filter.Evaluate(Item));
            filter.Relation = NumberRelationType.Greater;
            filter.CompareValue = 11;
            Assert.True(filter.Evaluate(Item));
            // Pointing the filter at the text column gives a value that is not an integer, and
            // Evaluate returns false instead of throwing.
            filter.FieldIndex = (int)LogFieldType.Text;
            Assert.False(filter.Evaluate(Item));
        }

        [Fact]
        public void DateTimeFilterComparesTheTimeAndSkipsNonDates()
        {
            // The default relation holds for a compare time equal to the item's own time.
            var filter = new DateTimeCompareLogFilterViewModel { CompareValue = new DateTime(2024, 5, 6, 7, 8, 9) };
            Assert.True(filter.Evaluate(Item));
            filter.Relation = NumberRelationType.Less;
            Assert.False(filter.Evaluate(Item));
            // A compare value later than the item's time makes Less hold.
            filter.CompareValue = new DateTime(2024, 5, 7);
            Assert.True(filter.Evaluate(Item));
            Assert.False(filter.Evaluate(ShortItem));
        }

        [Fact]
        public void LogTypeFilterPicksTheCodeByIndexAndSkipsUnknownCodes()
        {
            // The compare value is the code's position in LogTypes.All, not the code itself, and
            // the filter maps that index back to a type.
            var filter = new EnumCompareLogFilterViewModel { CompareValue = Array.IndexOf(LogTypes.All, LogTypes.C91) };
            Assert.True(filter.Evaluate(Item));
            filter.Relation = EnumRelationType.NotEqual;
            Assert.False(filter.Evaluate(Item));
            filter.FieldIndex = (int)LogFieldType.Text;
            Assert.False(filter.Evaluate(Item));
        }
    }
}
