namespace Enums
{
    /// <summary>
    /// The named fields of a raw log line; each value is the field's index in the line.
    /// </summary>
    public enum LogFieldType
    {
        /// <summary>Date and time of the entry (date-time).</summary>
        Time = 0,
        /// <summary>One of the LogTypes codes.</summary>
        LogType = 1,
        /// <summary>The entry's text (text).</summary>
        Text = 2,
        /// <summary>Id of the thread that wrote the entry (integer).</summary>
        ThreadId = 3,
    }
}
