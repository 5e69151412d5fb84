/*
 * Plot view model for the DT18E scope. It takes the selected channels, builds one series per
 * channel with a point spacing derived from the configured sample rate, and adds samples either in
 * one batch or during continuous sampling. Continuous sampling uses a 100 ms timer that calls
 * ShowNewPoints and is started and stopped by StartContinuousSampling and EndContinuousSampling.
 * File import and export go through PickFile, and the config callbacks read and write configFile.
 */
using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using ScopeChartControl.ValueConverters;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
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

        public DT18EPlotViewModel()
        {
            // SampleRate starts as "1000", so the point spacing defaults to TimeUnitsPerSecond /
            // 1000.
            configFile = new FigureConfig { SampleRate = "1000" };
            selectedChannelSelectionParameters = new List<ChannelSelectionParam>();
            // Elapsed fires every 100 ms on a thread-pool thread, not on the UI thread.
            InsertPointsToSeriesTimer = new System.Timers.Timer(100);
            InsertPointsToSeriesTimer.Elapsed += (sender, e) => ShowNewPoints();
        }

        /// <summary>
        /// 全部通道; 选中的按顺序各画一条曲线
        /// </summary>
        public void SetChannelSelectionParams(IEnumerable<ChannelSelectionParam> channels)
        {
            channelSelectionParams = new ObservableCollection<ChannelSelectionParam>(channels);
            // The snapshot is taken now and keeps list order. Later IsSelect changes have no
            // effect until this is called again, and the series follow the snapshot only when
            // InitChannelSeries runs.
            selectedChannelSelectionParameters = channelSelectionParams.Where(channel => channel.IsSelect).ToList();
        }

        /// <summary>
        /// 每个选中通道一条曲线, 点距按配置的采样率
        /// </summary>
        private void InitChannelSeries()
        {
            // Invariant parsing throws FormatException on non-numeric text. A rate of "0" does not
            // throw but gives an infinite or NaN spacing.
            xSpanForNewPoint = TimeUnitsPerSecond / double.Parse(configFile.SampleRate, CultureInfo.InvariantCulture);
            // Builds one series per selected channel, in order, from the channel's LongLabel and
            // CurveColor, with an empty third item.
            InitSeries(selectedChannelSelectionParameters.Select(channel => (channel.LongLabel, channel.CurveColor, string.Empty)).ToList());
        }

        public override void Init(string title, string subtitle)
        {
            InitPlotModel(title, subtitle);
        }

        public override void InitFigureData(double[] points)
        {
            // Series and spacing are rebuilt first so AppendPoints uses the current sample rate,
            // and the display refresh runs after all points are added.
            InitChannelSeries();
            AppendPoints(points, xSpanForNewPoint);
            RefreshDisplay();
        }

        public override void ImportFigureData()
        {
            PickFile(false, FigureDataFilter, ImportFigureData);
        }

        public override void ExportFigureData()
        {
            PickFile(true, FigureDataFilter, ExportFigureData);
        }

        /// <summary>
        /// The flag is true for both export calls and false for both imports. The config callbacks
        /// read or write configFile, whose SampleRate InitChannelSeries parses.
        /// </summary>
        public override void ImportConfig()
        {
            PickFile(false, ConfigFilter, ImportConfig);
        }

        public override void ExportConfig()
        {
            PickFile(true, ConfigFilter, ExportConfig);
        }

        public void ImportConfig(string path)
        {
            ReadConfig(configFile, path);
        }

        public void ExportConfig(string path)
        {
            WriteConfig(configFile, path);
        }

        public override void PreInitialForContinuousSampling()
        {
            InitChannelSeries();
            RefreshDisplay();
        }

        public override void InitFigureDataForCS()
        {
            ClearPoints();
        }

        public override void StartContinuousSampling()
        {
            // The flag is set before the timer starts, so the first tick already sees it as true.
            CSInitializationCompleted = true;
            InsertPointsToSeriesTimer.Start();
        }

        public override void EndContinuousSampling()
        {
            CSInitializationCompleted = false;
            // Stop prevents new ticks, but a tick already in progress may still run after this
            // refresh.
            InsertPointsToSeriesTimer.Stop();
            RefreshDisplay();
        }

        protected override void UpdateAxesAndSeries(Axis[] axes = null, Series[] series = null)
        {
            ShowAxesAndSeries(axes, series);
        }

        protected override void UpdateFFTAxesAndSeries()
        {
            ShowSpectra();
        }

        protected override void YAxesGroupUpdate()
        {
            GroupYAxes();
        }

        public override void AddContinuousFigureData<T>(T points)
        {
            // T must be an IEnumerable<double> at run time, or the cast throws
            // InvalidCastException. The points use the spacing set by the last InitChannelSeries.
            AppendPoints(((IEnumerable<double>)points).ToArray(), xSpanForNewPoint);
        }

        public override void InitWaveformCompareAxes()
        {
            //DT18E没有波形比较, 保留时间轴
        }
    }
}
