/*
 * Base view model for the scope chart: a master set of axes and series keeps the raw samples in
 * its LineSeries, and RefreshDisplay chooses what goes onto ChartPlotModel: those series,
 * derivative or smoothed copies, or FFT spectra. Subclasses implement the abstract hooks, which
 * the DT18M view model answers with the shared helpers ShowAxesAndSeries, ShowSpectra and
 * GroupYAxes. Init must build the plot model before anything draws, and curves must exist before
 * AppendPoints adds to them; point lists are changed under ChartPlotModel.SyncRoot. Curves and
 * config fields also go to and from text files.
 */
using LogView.Logger;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Legends;
using OxyPlot.Wpf;
using ScopeChartControl.Extensions;
using ScopeChartControl.Model.DT18E;
using ScopeChartControl.ValueConverters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ScopeChartControl.Model
{
    public abstract class PlotViewModel : ViewModelBase
    {
        /// <summary>
        /// The master set drawn in plain time mode: InitSeries builds it, GroupYAxes rewrites its Y
        /// axes, and the LineSeries in _series keep the raw samples that the derivative, smoothing
        /// and FFT views are computed from.
        /// </summary>
        private Axis[] _axes;
        private Series[] _series;

        /// <summary>
        /// Its integer value is the power of 1000 in TimeUnitsPerSecond and the index into the s,
        /// ms, μs labels in InitSeries, so the enum order must match that list.
        /// </summary>
        private TimeUnit _timeUnit = TimeUnit.Seconds;

        private string _traceInfo = string.Empty;

        bool isContinuousScope = false;
        bool csInitializationCompleted = false;

        public Action<bool> OnChannelSelectionChanged { get; set; }

        private static readonly ICommonLogger _logger = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.FullName);

        #region 绑定

        #region 命令是否可用

        private bool impFigureDataBtnEnable;
        private bool impConfigBtnEnable;
        private bool yAxisGroupedBtnEnable;

        #endregion 命令是否可用

        public Action<Exception, string> LogAction { get; set; }

        /// <summary>
        /// 当导入数据波形时显示的信息
        /// </summary>
        private string _importWaveformInfo;

        private string _compareWaveformInfo;
        private int smoothValue;

        /// <summary>
        /// PlotModel
        /// </summary>
        protected object scopePlotModelAxeslock = new object();

        private PlotModel _chartPlotModel;

        /// <summary>
        /// Axes显示信息
        /// </summary>
        private object axesToDisplaylock = new object();

        private ObservableCollection<AxisToDisplay> _axesToDisplay;

        /// <summary>
        /// 每个键最后一条显示过的轴
        /// </summary>
        private readonly Dictionary<string, AxisToDisplay> shownAxes = new Dictionary<string, AxisToDisplay>();

        private ObservableCollection<Series> _currentSeries;

        /// <summary>
        /// FFT
        /// </summary>
        private short _fftStartPoint;

        private ObservableCollection<short> _fftPointCountCol;
        private short _fftPointCount;
        private FFTDisplayMode _fftDisplayMode;
        private int currentDisplayMode;
        private bool scopeLegendVisiable;
        private AnnotationMode _annotationMode;
        private bool yAxesGroupByUnit;
        private bool verticalStackTraceEnable;
        private bool isReverse;

        #endregion 绑定

        protected const string FigureDataFilter = "Scope data (*.txt)|*.txt";
        protected const string ConfigFilter = "Scope config (*.cfg)|*.cfg";

        /// <summary>
        /// ChartPlotModel stays null until InitPlotModel runs, so Init must come before any
        /// property or method that draws. The FFT sizes offered are powers of two from 64 to 4096,
        /// with 1024 preselected.
        /// </summary>
        protected PlotViewModel()
        {
            _axes = new Axis[0];
            _series = new Series[0];
            _fftPointCountCol = new ObservableCollection<short> { 64, 128, 256, 512, 1024, 2048, 4096 };
            _fftPointCount = 1024;
        }

        public PlotModel ChartPlotModel
        {
            get { return _chartPlotModel; }
            protected set { _chartPlotModel = value; }
        }

        /// <summary>
        /// Changing it neither rescales stored points nor relabels the time axis; the label follows
        /// on the next InitSeries, while later append spacing and FFT frequencies use the new value
        /// at once.
        /// </summary>
        public TimeUnit TimeUnit
        {
            get { return _timeUnit; }
            set { _timeUnit = value; }
        }

        public short FFTStartPoint
        {
            get { return _fftStartPoint; }
            set { if (SetProperty(ref _fftStartPoint, value)) RefreshDisplay(); }
        }

        public ObservableCollection<short> FFTPointCountCol
        {
            get { return _fftPointCountCol; }
        }

        public short FFTPointCount
        {
            get { return _fftPointCount; }
            set { if (SetProperty(ref _fftPointCount, value)) RefreshDisplay(); }
        }

        public FFTDisplayMode FFTDisplayMode
        {
            get { return _fftDisplayMode; }
            set { if (SetProperty(ref _fftDisplayMode, value)) RefreshDisplay(); }
        }

        /// <summary>
        /// DisplayMode的值, 切换后重画
        /// </summary>
        public int CurrentDisplayMode
        {
            get { return currentDisplayMode; }
            set { if (SetProperty(ref currentDisplayMode, value)) RefreshDisplay(); }
        }

        /// <summary>
        /// 大于1时显示的曲线是该点数的滑动平均
        /// </summary>
        public int SmoothValue
        {
            get { return smoothValue; }
            set { if (SetProperty(ref smoothValue, value)) RefreshDisplay(); }
        }

        public bool ScopeLegendVisiable
        {
            get { return scopeLegendVisiable; }
            // Writes straight into ChartPlotModel, so it throws before Init; InitPlotModel copies
            // the stored value into each new model.
            set
            {
                SetProperty(ref scopeLegendVisiable, value);
                ChartPlotModel.IsLegendVisible = value;
                ChartPlotModel.InvalidatePlot(false);
            }
        }

        public bool SingleAnnotation
        {
            get { return _annotationMode == AnnotationMode.Single; }
        }

        public bool DoubleAnnotation
        {
            get { return _annotationMode == AnnotationMode.Double; }
        }

        public ObservableCollection<AxisToDisplay> AxesToDisplay
        {
            get { return _axesToDisplay; }
        }

        public string ImportWaveformInfo
        {
            get { return _importWaveformInfo; }
        }

        public string CompareWaveformInfo
        {
            get { return _compareWaveformInfo; }
            protected set { SetProperty(ref _compareWaveformInfo, value); }
        }

        /// <summary>
        /// These three flags start false and change only through SetSamplingInProgress, so the
        /// buttons stay disabled until it is called with false.
        /// </summary>
        public bool ImpFigureDataBtnEnable
        {
            get { return impFigureDataBtnEnable; }
        }

        public bool ImpConfigBtnEnable
        {
            get { return impConfigBtnEnable; }
        }

        public bool YAxisGroupedBtnEnable
        {
            get { return yAxisGroupedBtnEnable; }
        }

        /// <summary>
        /// StartContinuousSampling后为true, EndContinuousSampling后为false
        /// </summary>
        public bool CSInitializationCompleted
        {
            get { return csInitializationCompleted; }
            protected set { csInitializationCompleted = value; }
        }

        public bool YAxesGroupByUnit
        {
            get { return yAxesGroupByUnit; }
            set { SetYAxesProperty(ref yAxesGroupByUnit, value); }
        }

        /// <summary>
        /// 每条Y轴占高度的一段
        /// </summary>
        public bool VerticalStackTraceEnable
        {
            get { return verticalStackTraceEnable; }
            set { SetYAxesProperty(ref verticalStackTraceEnable, value); }
        }

        /// <summary>
        /// 每条Y轴上下颠倒
        /// </summary>
        public bool IsReverse
        {
            get { return isReverse; }
            set { SetYAxesProperty(ref isReverse, value); }
        }

        /// <summary>
        /// GroupYAxes rebuilds _axes before RefreshDisplay draws from them; CallerMemberName
        /// supplies the calling property's name for the change notification.
        /// </summary>
        private void SetYAxesProperty(ref bool field, bool value, [CallerMemberName] string propertyName = null)
        {
            if (SetProperty(ref field, value, propertyName))
            {
                YAxesGroupUpdate();
                RefreshDisplay();
            }
        }

        /// <summary>
        /// 采样时不能导入数据和配置, 也不能切换Y轴分组
        /// </summary>
        public void SetSamplingInProgress(bool inProgress)
        {
            SetProperty(ref impFigureDataBtnEnable, !inProgress, nameof(ImpFigureDataBtnEnable));
            SetProperty(ref impConfigBtnEnable, !inProgress, nameof(ImpConfigBtnEnable));
            SetProperty(ref yAxisGroupedBtnEnable, !inProgress, nameof(YAxisGroupedBtnEnable));
        }

        /// <summary>
        /// 再按同一模式时游标消失, 否则换成该模式的一条或两条游标, 放在数据x范围的等分点上
        /// </summary>
        public void SwitchAnnotationMode(AnnotationMode mode)
        {
            _annotationMode = _annotationMode == mode ? AnnotationMode.None : mode;
            // Cursor positions come from the raw series, not the displayed copies; with no points,
            // DefaultIfEmpty yields one 0, so min and span are 0 and every cursor sits at x = 0.
            var xs = _series.OfType<LineSeries>().SelectMany(line => line.Points).Select(p => p.X).DefaultIfEmpty(0).ToArray();
            double min = xs.Min(), span = xs.Max() - min;
            lock (ChartPlotModel.SyncRoot)
            {
                foreach (var cursor in ChartPlotModel.Annotations.OfType<MovableLineAnnotation>().ToArray())
                {
                    ChartPlotModel.Annotations.Remove(cursor);
                }
                int count = (int)_annotationMode; // None 0, Single 1, Double 2
                // Places count cursors evenly inside the range. Example: x from 0 to 9 gives
                // Double cursors at 3 and 6, and a Single cursor at 4.5.
                for (int i = 1; i <= count; i++)
                {
                    ChartPlotModel.Annotations.Add(NewCursor(_annotationMode, min + span * i / (count + 1)));
                }
            }
            OnPropertyChanged(nameof(SingleAnnotation));
            OnPropertyChanged(nameof(DoubleAnnotation));
            UpdateCursorTexts();
        }

        protected virtual MovableLineAnnotation NewCursor(AnnotationMode mode, double x)
        {
            return new MovableLineAnnotation(this, mode) { X = x };
        }

        /// <summary>
        /// 游标显示其x值, 两条时再显示两者的距离
        /// </summary>
        public void UpdateCursorTexts()
        {
            // Example: cursors at 3 and 6 both show their own x followed by Δ 3; G6 keeps at most
            // six significant digits.
            var cursors = ChartPlotModel.Annotations.OfType<MovableLineAnnotation>().ToArray();
            foreach (var cursor in cursors)
            {
                cursor.Text = cursors.Length == 2 ? $"{cursor.X:G6}  Δ {Math.Abs(cursors[1].X - cursors[0].X):G6}" : $"{cursor.X:G6}";
            }
            ChartPlotModel.InvalidatePlot(false);
        }

        public void RestorePlot()
        {
            ChartPlotModel.ResetAllAxes();
            ChartPlotModel.InvalidatePlot(false);
        }

        public abstract void Init(string title, string subtitle);

        public abstract void InitWaveformCompareAxes();

        public abstract void InitFigureData(double[] points);

        public abstract void AddContinuousFigureData<T>(T points);

        /// <summary>
        /// 导入ScopeChart Some data from Scope File
        /// </summary>
        public abstract void ImportFigureData();

        /// <summary>
        /// 导出ScopeChart Some data 
        /// </summary>
        public abstract void ExportFigureData();

        /// <summary>
        /// 导入波形画板的配置文件
        /// </summary>
        public abstract void ImportConfig();

        public abstract void ExportConfig();

        public abstract void PreInitialForContinuousSampling();

        public abstract void StartContinuousSampling();

        public abstract void EndContinuousSampling();

        public abstract void InitFigureDataForCS();

        protected abstract void UpdateAxesAndSeries(Axis[] axes = null, Series[] series = null);

        protected abstract void UpdateFFTAxesAndSeries();

        protected abstract void YAxesGroupUpdate();

        #region 子类共用

        /// <summary>
        /// 一秒等于多少个TimeUnit: 秒1, 毫秒1000, 微秒1000000
        /// </summary>
        protected double TimeUnitsPerSecond => Math.Pow(1000, (int)_timeUnit);

        /// <summary>
        /// A new model drops any earlier axes, series and cursors; it gets one legend whose
        /// visibility follows the stored ScopeLegendVisiable value.
        /// </summary>
        protected void InitPlotModel(string title, string subtitle)
        {
            ChartPlotModel = new PlotModel { Title = title, Subtitle = subtitle, IsLegendVisible = scopeLegendVisiable };
            ChartPlotModel.Legends.Add(new Legend());
        }

        /// <summary>
        /// 每个通道(名称, 颜色, 单位)一条空曲线, 加时间轴和Y轴
        /// </summary>
        protected void InitSeries(IList<(string Title, string Color, string Unit)> channels)
        {
            // Series i is bound to the Y axis keyed "#i"; a null or empty colour lets OxyPlot
            // choose automatically, and any other text goes through OxyColor.Parse.
            _series = channels.Select((channel, i) => new LineSeries
            {
                Title = channel.Title,
                Color = string.IsNullOrEmpty(channel.Color) ? OxyColors.Automatic : OxyColor.Parse(channel.Color),
                YAxisKey = "#" + i,
                Tag = SeriesTag.LineSeriesTag
            }).ToArray<Series>();
            // _axes must be set before YAxesGroupUpdate, since GroupYAxes reads each curve's unit
            // from its "#i" axis; the time axis goes first and, being horizontal, survives
            // regrouping.
            _axes = channels.Select((channel, i) => (Axis)KeepGridLines(new AxisToDisplay { Key = "#" + i, Unit = channel.Unit }))
                .Prepend(KeepGridLines(new AxisToDisplay { Key = "Time", Position = AxisPosition.Bottom, Title = "Time", Unit = new[] { "s", "ms", "μs" }[(int)_timeUnit] }))
                .ToArray();
            YAxesGroupUpdate();
        }

        /// <summary>
        /// 新轴的键显示过时保留其网格线设置
        /// </summary>
        private AxisToDisplay KeepGridLines(AxisToDisplay axis)
        {
            // Example: if the last axis shown under key "Time" had major grid lines on, a new
            // "Time" axis starts with them on, while a key never seen before starts off; the new
            // axis then becomes the remembered one.
            axis.ShowMajorGridLines = shownAxes.TryGetValue(axis.Key, out var shown) && shown.ShowMajorGridLines;
            shownAxes[axis.Key] = axis;
            return axis;
        }

        /// <summary>
        /// points依次是每条曲线的一个采样值, 接在曲线末尾, 相隔xSpan; 只保留最后keepSpan内的点
        /// </summary>
        protected void AppendPoints(double[] points, double xSpan, double keepSpan = double.PositiveInfinity)
        {
            var lines = _series.OfType<LineSeries>().ToArray();
            lock (ChartPlotModel.SyncRoot)
            {
                // Continues from the first series' last x; with no points it starts at -xSpan, so
                // the first sample lands at x = 0.
                double x = lines.Length > 0 && lines[0].Points.Count > 0 ? lines[0].Points[^1].X : -xSpan;
                // points is interleaved, one value per series per sample, and only whole groups
                // are used. Example: 3 series and 7 values give samples at two x positions, and
                // the seventh value is dropped; with no series nothing is added.
                for (int i = 0; lines.Length > 0 && i + lines.Length <= points.Length; i += lines.Length)
                {
                    x += xSpan;
                    for (int j = 0; j < lines.Length; j++)
                    {
                        lines[j].Points.Add(new DataPoint(x, points[i + j]));
                    }
                }
                foreach (var line in lines)
                {
                    // With the default infinite keepSpan the cutoff is negative infinity, and
                    // nothing is removed.
                    line.Points.RemoveAll(p => p.X < x - keepSpan);
                }
            }
        }

        public void ClearPoints()
        {
            lock (ChartPlotModel.SyncRoot)
            {
                foreach (var line in _series.OfType<LineSeries>())
                {
                    line.Points.Clear();
                }
            }
            RefreshDisplay();
        }

        /// <summary>
        /// FFT模式画频谱, 否则画时域曲线(导数模式画其导数), 平滑值大于1时再取滑动平均
        /// </summary>
        protected void RefreshDisplay()
        {
            if (currentDisplayMode == (int)DisplayMode.FFT)
            {
                UpdateFFTAxesAndSeries();
            }
            else if (currentDisplayMode == (int)DisplayMode.Derivative || smoothValue > 1)
            {
                // Derivative and smoothed curves are fresh series built from the raw points, so
                // _series is left unaltered and switching the mode back restores the raw view.
                UpdateAxesAndSeries(null, _series.OfType<LineSeries>().Select(ShownCurve).ToArray());
            }
            else
            {
                UpdateAxesAndSeries();
            }
        }

        /// <summary>
        /// 连续采样时定时显示新点: 时域原样时只重画, 其他模式或平滑时重建显示的曲线
        /// </summary>
        protected void ShowNewPoints()
        {
            // In plain time mode the plot already holds the _series objects that AppendPoints
            // extends, so invalidating with updated data is enough; other modes show copies that
            // must be rebuilt.
            if (currentDisplayMode == (int)DisplayMode.Time && smoothValue <= 1)
            {
                ChartPlotModel.InvalidatePlot(true);
                return;
            }
            // Holding the lock keeps appends out while copies are made; Monitor locks are
            // reentrant, so the nested lock in ShowAxesAndSeries does not block.
            lock (ChartPlotModel.SyncRoot)
            {
                RefreshDisplay();
            }
        }

        private Series ShownCurve(LineSeries line)
        {
            var points = line.Points;
            // Example: points (0,0), (1,2) and (3,6) give (0,2) and (1,2), one point fewer; two
            // points with equal x give an infinite or NaN slope.
            if (currentDisplayMode == (int)DisplayMode.Derivative)
            {
                // 相邻两点的差除以它们的x距离, 画在前一点的x上
                points = points.Skip(1).Select((b, i) => new DataPoint(points[i].X, (b.Y - points[i].Y) / (b.X - points[i].X))).ToList();
            }
            if (smoothValue > 1)
            {
                // 每点取它和它之前共smoothValue个点的平均, 开头不足时取已有的点
                var raw = points;
                double sum = 0;
                // sum is captured by the lambda and relies on ToList enumerating once, in order.
                // Example with smoothValue 3 and y values 3, 6, 9, 12: the averages are 3, 4.5, 6
                // and 9.
                points = raw.Select((p, i) =>
                {
                    sum += p.Y - (i >= smoothValue ? raw[i - smoothValue].Y : 0);
                    return new DataPoint(p.X, sum / Math.Min(i + 1, smoothValue));
                }).ToList();
            }
            // The copy keeps the title, colour, axis key and tag, so it lands on the same Y axis
            // as the raw curve.
            var shown = new LineSeries { Title = line.Title, Color = line.Color, YAxisKey = line.YAxisKey, Tag = line.Tag };
            shown.Points.AddRange(points);
            return shown;
        }

        protected void ShowAxesAndSeries(Axis[] axes, Series[] series)
        {
            lock (ChartPlotModel.SyncRoot)
            {
                ChartPlotModel.Axes.Clear();
                // Null arguments fall back to the stored _axes and _series, so the plot then holds
                // the raw series objects themselves.
                foreach (var axis in axes ?? _axes)
                {
                    ChartPlotModel.Axes.Add(axis);
                }
                ChartPlotModel.Series.Clear();
                foreach (var item in series ?? _series)
                {
                    ChartPlotModel.Series.Add(item);
                }
            }
            // Published outside the lock after the swap; the comparison view's plain LinearAxis
            // and LogarithmicAxis are not AxisToDisplay and do not appear in this list.
            SetProperty(ref _axesToDisplay, new ObservableCollection<AxisToDisplay>(ChartPlotModel.Axes.OfType<AxisToDisplay>()), nameof(AxesToDisplay));
            ChartPlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// 每条曲线从FFT起点取FFT点数个采样, 画幅值谱(线性, 或对数dB)
        /// </summary>
        protected void ShowSpectra()
        {
            bool logarithm = _fftDisplayMode == FFTDisplayMode.Logarithm;
            var spectra = new List<Series>();
            foreach (var line in _series.OfType<LineSeries>())
            {
                // Skip and Take clip to the points available, so the window can be shorter than
                // FFTPointCount; curves with fewer than two points get no spectrum.
                var window = line.Points.Skip(_fftStartPoint).Take(_fftPointCount).ToArray();
                int n = window.Length;
                if (n < 2)
                {
                    continue;
                }
                // Treats samples as evenly spaced: n points span n-1 intervals, so the rate is
                // (n-1)/duration per second and the bin width is that rate over n. Example: 1024
                // points 0.001 s apart span 1.023 s, giving 1000/1024 ≈ 0.977 Hz per bin.
                double hzPerBin = TimeUnitsPerSecond * (n - 1) / ((window[^1].X - window[0].X) * n);
                var bins = Complex.DFT(window.Select(p => p.Y).ToArray());
                var spectrum = new LineSeries { Title = line.Title, Color = line.Color };
                for (int k = 0; k <= n / 2; k++)
                {
                    // Bins from 0 to n/2 are kept; each bin but the first is doubled, and all are
                    // divided by n. In logarithm mode, a zero amplitude gives negative infinity.
                    double amplitude = bins[k].Magnitude * (k == 0 ? 1 : 2) / n;
                    spectrum.Points.Add(new DataPoint(k * hzPerBin, logarithm ? 20 * Math.Log10(amplitude) : amplitude));
                }
                spectra.Add(spectrum);
            }
            // Spectra use their own axes and are not stored in _series, so leaving FFT mode
            // redraws the untouched raw curves.
            UpdateAxesAndSeries(new Axis[]
            {
                KeepGridLines(new AxisToDisplay { Key = "Frequency", Position = AxisPosition.Bottom, Title = "Frequency", Unit = "Hz" }),
                KeepGridLines(new AxisToDisplay { Key = "Amplitude", Position = AxisPosition.Left, Title = "Amplitude", Unit = logarithm ? "dB" : null })
            }, spectra.ToArray());
        }

        /// <summary>
        /// 按单位分组时每个单位一条Y轴, 否则每条曲线一条; 垂直堆叠时各占高度的一段, 反转时上下颠倒
        /// </summary>
        protected void GroupYAxes()
        {
            var lines = _series.OfType<LineSeries>().ToArray();
            var units = lines.Select(UnitOf).ToArray();
            var yAxes = new List<Axis>();
            for (int i = 0; i < lines.Length; i++)
            {
                // Example: curves in V, V and A grouped by unit get the keys "unit:V", "unit:V"
                // and "unit:A" and share two axes; ungrouped, they use "#0", "#1" and "#2".
                lines[i].YAxisKey = yAxesGroupByUnit ? "unit:" + units[i] : "#" + i;
                if (yAxes.All(axis => axis.Key != lines[i].YAxisKey))
                {
                    // 已有的轴保留其网格线设置
                    var yAxis = _axes.FirstOrDefault(axis => axis.Key == lines[i].YAxisKey) ?? KeepGridLines(new AxisToDisplay { Key = lines[i].YAxisKey });
                    yAxis.Title = yAxesGroupByUnit ? units[i] : lines[i].Title;
                    yAxis.Unit = units[i];
                    yAxes.Add(yAxis);
                }
            }
            for (int i = 0; i < yAxes.Count; i++)
            {
                // Example with three stacked axes: the bands are 0–1/3, 1/3–2/3 and 2/3–1, with
                // start and end swapped when reversed; unstacked axes span the full height and
                // step outward by PositionTier.
                double start = verticalStackTraceEnable ? (double)i / yAxes.Count : 0;
                double end = verticalStackTraceEnable ? (double)(i + 1) / yAxes.Count : 1;
                yAxes[i].StartPosition = isReverse ? end : start;
                yAxes[i].EndPosition = isReverse ? start : end;
                yAxes[i].PositionTier = verticalStackTraceEnable ? 0 : i;
            }
            // Only horizontal axes are kept from before, so Y axes that no curve refers to any
            // more are dropped.
            _axes = _axes.Where(axis => axis.IsHorizontal()).Concat(yAxes).ToArray();
        }

        private string UnitOf(LineSeries line)
        {
            // First throws if no axis in _axes has the curve's key, so curve keys and _axes must
            // change together, as InitSeries and GroupYAxes do.
            return _axes.First(axis => axis.Key == line.YAxisKey).Unit;
        }

        protected static void PickFile(bool save, string filter, Action<string> fileAction)
        {
            Microsoft.Win32.FileDialog dialog = save ? new Microsoft.Win32.SaveFileDialog() : new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = filter;
            // ShowDialog returns a nullable bool; the action runs only on an explicit true, so
            // cancelling does nothing.
            if (dialog.ShowDialog() == true)
            {
                fileAction(dialog.FileName);
            }
        }

        #endregion 子类共用

        #region 文件

        /// <summary>
        /// 文本文件: 一行"TimeUnit\t时间单位"; 每条曲线一行"Series\t名称\t颜色\tY轴单位", 其后每点一行"x\ty"
        /// </summary>
        public void ExportFigureData(string path)
        {
            // Writes the raw series, not the derivative, smoothed or FFT view on screen; the time
            // unit goes out as its enum name for Enum.Parse on import.
            var lines = new List<string> { "TimeUnit\t" + _timeUnit };
            foreach (var line in _series.OfType<LineSeries>())
            {
                lines.Add(string.Join("\t", "Series", line.Title, line.Color, UnitOf(line)));
                lines.AddRange(line.Points.Select(p => FormattableString.Invariant($"{p.X}\t{p.Y}")));
            }
            File.WriteAllLines(path, lines);
        }

        public void ImportFigureData(string path)
        {
            var timeUnit = _timeUnit;
            var channels = new List<(string Title, string Color, string Unit)>();
            var points = new List<List<DataPoint>>();
            // A line that is neither TimeUnit nor Series is a point for the latest Series; a point
            // line before any Series line throws, as points is still empty.
            foreach (var cells in File.ReadLines(path).Select(line => line.Split('\t')))
            {
                if (cells[0] == "TimeUnit")
                {
                    timeUnit = Enum.Parse<TimeUnit>(cells[1]);
                }
                else if (cells[0] == "Series")
                {
                    channels.Add((cells[1], cells[2], cells[3]));
                    points.Add(new List<DataPoint>());
                }
                else
                {
                    points[^1].Add(new DataPoint(double.Parse(cells[0], CultureInfo.InvariantCulture), double.Parse(cells[1], CultureInfo.InvariantCulture)));
                }
            }
            // The time unit is set before InitSeries, so the time axis label matches the file; an
            // exception earlier leaves the current unit and curves unchanged.
            _timeUnit = timeUnit;
            InitSeries(channels);
            // Points go in after InitSeries, which creates empty series in the file's Series
            // order.
            for (int i = 0; i < points.Count; i++)
            {
                ((LineSeries)_series[i]).Points.AddRange(points[i]);
            }
            RefreshDisplay();
            SetProperty(ref _importWaveformInfo, Path.GetFileName(path), nameof(ImportWaveformInfo));
        }

        /// <summary>
        /// 文本文件: 配置的每个值字段一行"字段名=值"
        /// </summary>
        protected static void WriteConfig(object config, string path)
        {
            File.WriteAllLines(path, ConfigFields(config).Select(field => field.Name + "=" + Convert.ToString(field.GetValue(config), CultureInfo.InvariantCulture)));
        }

        protected static void ReadConfig(object config, string path)
        {
            // Only the first '=' splits a line, so values may contain '='; a line without '=' or a
            // repeated name throws.
            var values = File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(cells => cells[0], cells => cells[1]);
            foreach (var field in ConfigFields(config).Where(field => values.ContainsKey(field.Name)))
            {
                // Fields missing from the file keep their values; a value that does not convert
                // throws and leaves earlier fields already changed.
                field.SetValue(config, Convert.ChangeType(values[field.Name], field.FieldType, CultureInfo.InvariantCulture));
            }
        }

        private static IEnumerable<FieldInfo> ConfigFields(object config)
        {
            // Walks from the config's type up through each base type; DeclaredOnly keeps a field
            // from being listed again at each level.
            for (var type = config.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only strings and primitive types pass; enums, decimals and all other types
                    // are skipped.
                    if (field.FieldType == typeof(string) || field.FieldType.IsPrimitive)
                    {
                        yield return field;
                    }
                }
            }
        }

        #endregion 文件
    }
}
