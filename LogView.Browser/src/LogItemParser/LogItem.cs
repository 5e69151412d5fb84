using Enums;

namespace LogItemParser
{
    /// <summary>
    /// One log entry: every tab-separated field of its line, in order. Time, LogType and Text read
    /// the fields at the positions LogFieldType names; a field the line lacks reads as empty.
    /// </summary>
    public class LogItem
    {
        public LogItem(string[] fields)
        {
            Fields = fields;
        }

        public string[] Fields { get; }

        public string Time => GetField((int)LogFieldType.Time) ?? string.Empty;

        public string LogType => GetField((int)LogFieldType.LogType) ?? string.Empty;

        public string Text => GetField((int)LogFieldType.Text) ?? string.Empty;

        /// <summary>
        /// The field at the index, or null when the line has no such field.
        /// </summary>
        public string? GetField(int index) => (index >= 0 && index < Fields.Length) ? Fields[index] : null;

        /// <summary>
        /// The .slog line: the fields joined by tabs, as in the raw line.
        /// </summary>
        public string ToSaveText() => string.Join('\t', Fields);

        public static LogItem ParseFromString(string text) => new LogItem(text.Split('\t'));
    }
}
