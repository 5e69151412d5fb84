namespace LogItemParser
{
    /// <summary>
    /// Reads a raw log line: its tab-separated fields become a LogItem, however many there are.
    /// </summary>
    public class LogViewItemParser
    {
        public LogItem ParseText(string text) => new LogItem(text.Split('\t'));
    }
}
