/*
 * Lists trigger modes: stopped, single-shot, or continuous triggering.
 */
namespace BaseScopeChart.Model
{
    public enum DT18MTriggerMode
    {
        StopTrigger = 0,
        SingleTrigger = 1,
        ContinueTrigger = 2
    }
}
