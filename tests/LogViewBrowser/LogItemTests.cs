/*
 * Checks that LogViewItemParser splits a tab-separated line into named fields and still builds an
 * item from a short line, and that ToSaveText output reads back through LogItem.ParseFromString
 * with the same fields.
 */
using LogItemParser;
using Xunit;

namespace Tests.LogViewBrowser
{
    public class LogItemTests
    {
        private const string Line = "2024-05-06 07:08:09.010\tC01\tMotor started\t12\tAxis1";

        [Fact]
        public void RawLineParsesIntoItsNamedFieldsAndShortLineStillGivesAnItem()
        {
            var item = new LogViewItemParser().ParseText(Line);
            Assert.Equal("2024-05-06 07:08:09.010", item.Time);
            Assert.Equal("C01", item.LogType);
            Assert.Equal("Motor started", item.Text);
            Assert.Equal(5, item.Fields.Length);

            // A line holding only the time still yields an item, with the missing type and text as
            // empty strings, not null.
            var shortItem = new LogViewItemParser().ParseText("2024-05-06 07:08:09");
            Assert.Equal("2024-05-06 07:08:09", shortItem.Time);
            Assert.Equal(string.Empty, shortItem.LogType);
            Assert.Equal(string.Empty, shortItem.Text);
        }

        [Fact]
        public void SaveTextReadsBackIntoAnEqualItem()
        {
            // The two trailing tabs add empty fields, so the round trip is also checked for empty
            // values.
            var item = new LogViewItemParser().ParseText(Line + "\t\t");
            Assert.Equal(item.Fields, LogItem.ParseFromString(item.ToSaveText()).Fields);
        }
    }
}
