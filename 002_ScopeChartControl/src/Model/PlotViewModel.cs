using LogView.Logger;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using ScopeChartControl.Extensions;
using ScopeChartControl.ValueConverters;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace ScopeChartControl.Model
{
    public abstract class PlotViewModel : ViewModelBase
    {
        private Axis[] _axes;
        private Series[] _series;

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
    }
}
