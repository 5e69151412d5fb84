/*
 * Adds a current value string to the channel selection parameter.
 */
using Motion18E.ScopeControl;

namespace Motion18E.Model
{
    public class VisualizationParameter : ChannelSelectionParam
    {
        private string currentValue;
    }
}
