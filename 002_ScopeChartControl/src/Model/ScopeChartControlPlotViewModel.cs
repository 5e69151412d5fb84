using LogView.Logger;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using ScopeChartControl.Model.DT18E;
using ScopeChartControl.ValueConverters;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using static ScopeChartControl.Model.PlotViewModel;

namespace ScopeChartControl.Model
{
    public enum DT18MTriggerMode
    {
        /// <summary>
        /// 截止触发
        /// </summary>
        StopTrigger,

        /// <summary>
        /// 单次触发
        /// </summary>
        SingleTrigger,

        /// <summary>
        /// 连续触发
        /// </summary>
        ContinueTrigger
    }
}

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MPlotViewModel : PlotViewModel
    {
        private DT18MTriggerMode isContinueTrigger;
        private ObservableCollection<DT18MChannelSelection> channelSelectionParams;
        private DT18MFigureConfig configFile;
        private DT18MContinuousFigureConfig continuousConfigFile;
        private DT18MScopeTrigger scopeTrigger;
        private DT18MFigureData figureData;
        private DT18MContinuousFigureData continuousFigureData;

        //这部分数据暂时不记录，重新打开后重新选择
        public List<DT18MChannelSelection> selectedChannelSelectionParameters;

        private List<DT18MChannelSelection> addChannelSelectionList2 = new List<DT18MChannelSelection>();

        private bool isInitAxes = false;
        private bool isInitSeries = false;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

        #region 连续采样

        TimeSpan maxTimeSpanOfData;
        DateTime continuousScopeStartTime;

        //没有采用默认的时间间隔，判读是无法绘制数据
        DateTime continuousScopeNextDataTime;

        System.Timers.Timer DataUpdateTimer;

        object dataListOperationLock = new object();

        ObservableCollection<DT18MScopeData> _scopeChannelDataList;
        #endregion 连续采样

        public ChartTypeMode ChartType = ChartTypeMode.None;

        #region 波形比较
        private ObservableCollection<DT18MWCChannel> waveCompChannels;
        private int configExcitationParam;
        private FrequencyCharaMode configFrequencyCharaMode = FrequencyCharaMode.MechanicalCharacteristic;
        private DT18MBaseWCFigureDataModel baseWCFigureData;

        private double cutOffFrequency = default;
        private double cutoffGain = default;
        private double[] gainArrayData = default;
        private double[] phaseAngleArrayData = default;
        #endregion
    }
}
