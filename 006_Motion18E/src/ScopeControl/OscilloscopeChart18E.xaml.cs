using BaseScopeChart;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using LogView.Logger;

namespace Motion18E.ScopeControl
{
    public class OscilloscopeChart18E : OscilloscopeChart
    {
        private static readonly ICommonLogger _logger;
        private ObservableCollection<ChannelSelectionParam> channelSelectionParams;
        private List<ChannelSelectionParam> selectedChannels;
        private ObservableCollection<ScopeTriggerParam> scopeTriggers;
        private ScopeTriggerParam? selectScopeTrigger;
        private FigureConfig configFile;
        private FigureData figureData;
    }
}
