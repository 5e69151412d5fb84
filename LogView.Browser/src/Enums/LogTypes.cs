namespace Enums
{
    /// <summary>
    /// Codes of the log types the browser shows by default; a log item's LogType holds one code.
    /// </summary>
    public static class LogTypes
    {
        public const string C01 = "C01";
        public const string C91 = "C91";
        public const string C90 = "C90";
        public const string UT = "UT";
        public const string UT1 = "UT1";

        /// <summary>
        /// The codes in a fixed order; the log-type filter picks one of them by its index.
        /// </summary>
        public static readonly string[] All = { C01, C91, C90, UT, UT1 };
    }
}
