/*
 * Holds the tag strings for line series and WC line series; each value equals its field name.
 */
namespace ScopeChartControl.Model
{
    public static class SeriesTag
    {
        public static string LineSeriesTag = "LineSeriesTag";
        public static string WCLineSeriesTag = "WCLineSeriesTag";
    }
}
