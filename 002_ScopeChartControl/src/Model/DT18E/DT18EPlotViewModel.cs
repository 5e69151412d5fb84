using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using ScopeChartControl.ValueConverters;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Threading;

namespace ScopeChartControl.Model.DT18E
{
    public class DT18EPlotViewModel : PlotViewModel
    {
        private ObservableCollection<ChannelSelectionParam> channelSelectionParams;
        private ObservableCollection<ScopeTriggerParam> scopeTriggers;
        private FigureConfig configFile;
        private FigureData figureData;

        //这部分数据暂时不记录，重新打开后重新选择
        private List<ChannelSelectionParam> selectedChannelSelectionParameters;

        private ScopeTriggerParam selectScopeTrigger = null;
        private double xSpanForNewPoint;
        private object operateFigureDataLock = new object();

        private List<ChannelSelectionParam> AddChannelSelectionList = new List<ChannelSelectionParam>();
        private List<double> resultVariableValueList = new List<double>();

        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

        protected System.Timers.Timer InsertPointsToSeriesTimer;
    }
}
