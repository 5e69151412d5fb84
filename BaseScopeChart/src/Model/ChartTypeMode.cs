/*
 * Lists chart types: none, or waveform comparison.
 */
namespace BaseScopeChart.Model
{
    public enum ChartTypeMode
    {   
        None = 0,
        WaveformComparison = 1,
    }
}
