/*
 * Holds a key name for saved data; nameof makes the value equal to the field name.
 */
namespace ScopeChartControl.Model
{
    public static class SaveDataKeyDic
    {
        public static string DT18MWaveformCompareDataKey = nameof(DT18MWaveformCompareDataKey);
    }
}
