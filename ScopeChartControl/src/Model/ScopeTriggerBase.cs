/*
 * Adds no members; it only inherits ViewModelBase's change notification.
 */
namespace ScopeChartControl.Model
{
    public class ScopeTriggerBase : ViewModelBase
    {
    }
}
