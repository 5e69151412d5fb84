/*
 * Adds no members to ViewModelBase; all behavior comes from that base.
 */
namespace ScopeChartControl.Model
{
    public class ChannelSelectionBase : ViewModelBase
    {
    }
}
