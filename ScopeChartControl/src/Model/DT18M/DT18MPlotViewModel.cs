/*
 * Drives the DT18M scope chart on top of PlotViewModel: SetChannelSelections picks which SDK
 * channels become curves, and interleaved samples reach those curves through AppendPoints. A
 * single capture goes through InitFigureData. Continuous sampling runs
 * PreInitialForContinuousSampling, InitFigureDataForCS and StartContinuousSampling, then repeated
 * AddContinuousFigureData calls while a 100 ms timer redraws, and EndContinuousSampling stops the
 * timer. SwitchChartType swaps between scope and waveform comparison axes without touching the
 * stored scope curves.
 */
using DT.SDK.Model;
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
using System.ComponentModel;
using System.Linq;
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
        private DT18MTriggerMode triggerMode;
        private ObservableCollection<DT18MChannelSelection> channelSelectionParams;
        /// <summary>
        /// Single-capture settings: its SampleRate spaces points in InitFigureData, and it is the
        /// object that ImportConfig and ExportConfig read and write.
        /// </summary>
        private DT18MFigureConfig configFile;
        private DT18MContinuousFigureConfig continuousConfigFile;
        private DT18MScopeTrigger scopeTrigger;
        private DT18MFigureData figureData;
        private DT18MContinuousFigureData continuousFigureData;

        //这部分数据暂时不记录，重新打开后重新选择
        public List<DT18MChannelSelection> selectedChannelSelectionParameters;

        private List<DT18MChannelSelection> addChannelSelectionList = new List<DT18MChannelSelection>();

        private bool isInitAxes = false;
        private bool isInitSeries = false;

        private readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

        #region 连续采样

        /// <summary>
        /// Span of continuous data that is kept, 10 seconds from the constructor; older points are
        /// dropped as new ones arrive.
        /// </summary>
        TimeSpan maxTimeSpanOfData;
        DateTime continuousScopeStartTime;

        //没有采用默认的时间间隔，判读是无法绘制数据
        DateTime continuousScopeNextDataTime;

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so ShowNewPoints runs off
        /// the UI thread.
        /// </summary>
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

        /// <summary>
        /// Both configs start at 1000 samples per second; with the default seconds unit that spaces
        /// points 1/1000 = 0.001 apart, or 1 apart in milliseconds.
        /// </summary>
        public DT18MPlotViewModel()
        {
            configFile = new DT18MFigureConfig { SampleRate = 1000 };
            continuousConfigFile = new DT18MContinuousFigureConfig { SampleRate = 1000 };
            selectedChannelSelectionParameters = new List<DT18MChannelSelection>();
            maxTimeSpanOfData = TimeSpan.FromSeconds(10);
            DataUpdateTimer = new System.Timers.Timer(100);
            DataUpdateTimer.Elapsed += (sender, e) => ShowNewPoints();
        }

        private void InitChannelSeries()
        {
            // Rebuilds one empty curve per selected channel in selection order, with its name,
            // colour and unit, replacing the existing curves and Y axes.
            InitSeries(selectedChannelSelectionParameters.Select(channel => (channel.ChannelSelection.Name, channel.CurveColor, channel.ChannelSelection.Unit)).ToList());
        }

        /// <summary>
        /// SDK的通道列表; 选中的按顺序各画一条曲线
        /// </summary>
        public void SetChannelSelections(IEnumerable<ChannelSelectionReadModel> channels)
        {
            // Replaces the channel list but leaves the curves alone; the new selection takes
            // effect at the next InitFigureData or PreInitialForContinuousSampling.
            channelSelectionParams = new ObservableCollection<DT18MChannelSelection>(channels.Select(channel => new DT18MChannelSelection
            {
                IsSelect = channel.IsSelect,
                CurveColor = channel.CurveColor,
                ChannelSelection = new DT18MChannelSelectionParam(channel)
            }));
            selectedChannelSelectionParameters = channelSelectionParams.Where(channel => channel.IsSelect).ToList();
        }

        public override void Init(string title, string subtitle)
        {
            InitPlotModel(title, subtitle);
        }

        public override void InitFigureData(double[] points)
        {
            // Curves are rebuilt first, so the samples start at x = 0. Example: two channels and
            // points a0, b0, a1, b1 put a0 and b0 at x = 0, and a1 and b1 at x = 0.001.
            InitChannelSeries();
            AppendPoints(points, TimeUnitsPerSecond / configFile.SampleRate);
            RefreshDisplay();
        }

        public override void ImportFigureData()
        {
            // Opens a file dialog and hands the chosen path to the path overload; cancelling does
            // nothing.
            PickFile(false, FigureDataFilter, ImportFigureData);
        }

        public override void ExportFigureData()
        {
            PickFile(true, FigureDataFilter, ExportFigureData);
        }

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
            // Only fields named in the file are overwritten.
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
            // Clears samples but keeps curves and axes, so the run starts again at x = 0.
            ClearPoints();
        }

        public override void StartContinuousSampling()
        {
            CSInitializationCompleted = true;
            // From here each 100 ms tick calls ShowNewPoints until EndContinuousSampling stops the
            // timer.
            DataUpdateTimer.Start();
        }

        public override void EndContinuousSampling()
        {
            CSInitializationCompleted = false;
            DataUpdateTimer.Stop();
            // A final full redraw shows points appended after the last tick.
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

        protected override MovableLineAnnotation NewCursor(AnnotationMode mode, double x)
        {
            return new MovableLineAnnotationOf18M(this, mode) { X = x };
        }

        /// <summary>
        /// 切换到波形比较的坐标轴, 或回到示波器的坐标轴
        /// </summary>
        public void SwitchChartType(ChartTypeMode chartType)
        {
            ChartType = chartType;
            CompareWaveformInfo = string.Empty;
            // Other chart types redraw from the stored scope axes and curves, which the comparison
            // view never replaced.
            if (chartType == ChartTypeMode.WaveformComparison)
            {
                InitWaveformCompareAxes();
            }
            else
            {
                RefreshDisplay();
            }
        }

        /// <summary>
        /// 只保留最后maxTimeSpanOfData内的点
        /// </summary>
        public override void AddContinuousFigureData<T>(T points)
        {
            // points must be an IEnumerable<double>, or the cast throws. Example: at 1000 samples
            // per second in seconds, xSpan is 0.001 and keepSpan is 10, so once the newest sample
            // is at x = 12.5, only points with x ≥ 2.5 remain.
            AppendPoints(((IEnumerable<double>)points).ToArray(), TimeUnitsPerSecond / continuousConfigFile.SampleRate, maxTimeSpanOfData.TotalSeconds * TimeUnitsPerSecond);
        }

        /// <summary>
        /// 频率轴, 增益轴和相位轴; 增益轴名称为当前频率特性模式
        /// </summary>
        public override void InitWaveformCompareAxes()
        {
            // Each FrequencyCharaMode member must carry a DescriptionAttribute; otherwise
            // GetCustomAttribute returns null and reading Description throws.
            var modeName = typeof(FrequencyCharaMode).GetField(configFrequencyCharaMode.ToString()).GetCustomAttribute<DescriptionAttribute>().Description;
            CompareWaveformInfo = modeName;
            // An empty series array starts the comparison with no curves, while the stored scope
            // axes and curves stay intact for switching back.
            UpdateAxesAndSeries(new Axis[]
            {
                new LogarithmicAxis { Position = AxisPosition.Bottom, Title = "Frequency", Unit = "Hz" },
                new LinearAxis { Position = AxisPosition.Left, Key = "Gain", Title = modeName, Unit = "dB" },
                new LinearAxis { Position = AxisPosition.Right, Key = "Phase", Title = "Phase", Unit = "°" }
            }, new Series[0]);
        }
    }
}
