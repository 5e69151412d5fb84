using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using Prism.Commands;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using OxyPlot.Series;
using System.Windows.Input;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using OxyPlot.Legends;
using System.IO.Packaging;
using System.Diagnostics.CodeAnalysis;
using BaseScopeChart.Model;

namespace BaseScopeChart
{
    [ExcludeFromCodeCoverage]
    public abstract partial class BaseScopeChartNew : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;


        /// <summary>
        /// Plot模型
        /// </summary>
        private PlotModel chartPlotModel;


        /// <summary>
        /// 轴数据
        /// </summary>
        private ObservableCollection<Model.AxisDto> axesDtos;


        /// <summary>
        /// 系列数据
        /// </summary>
        private ObservableCollection<Model.SeriesDto> seriesDtos;


        /// <summary>
        /// 额外按键依赖属性
        /// </summary>
        public static readonly DependencyProperty BaseExtendButtonsProperty =
                     DependencyProperty.Register(nameof(BaseExtendButtons),
                                                 typeof(BaseExtendButtonVisibility),
                                                 typeof(BaseScopeChartNew),
                                                 new PropertyMetadata(BaseExtendButtonVisibility.Default, initializeControlCallback));

        /// <summary>
        /// 自定义关联属性
        /// </summary>
        public static readonly DependencyProperty CustomButtonsProperty =
            DependencyProperty.Register(nameof(CustomButtons),
                typeof(ObservableCollection<Button>),
                typeof(BaseScopeChartNew),
                new PropertyMetadata(null, initializeControlCallback));


        /// <summary>
        /// 仪器信息依赖属性
        /// </summary>
        public static readonly DependencyProperty ScopeInfoProperty =
                     DependencyProperty.Register(nameof(ScopeInfo),
                                                 typeof(string),
                                                 typeof(BaseScopeChartNew),
                                                 new PropertyMetadata("", changeScopeInfoCallback));

        /// <summary>
        /// 国际化文化名称依赖属性
        /// </summary>
        public static readonly DependencyProperty CultureNameProperty =
            DependencyProperty.Register(nameof(CultureName),
                                        typeof(string),
                                        typeof(BaseScopeChartNew),
                                        new PropertyMetadata(null, changeCultureCallback));
        /// <summary>
        /// 日志组件
        /// </summary>
        private static readonly ICommonLogger _logger = new BaseScopeChart.Logging.DefaultLogger();


        #region 网格线相关
        /// <summary>
        /// X方向网格线的颜色
        /// </summary>
        public OxyColor? DefaultXGridlinesColor { get; set; } = null;


        /// <summary>
        /// X方向网格线的线型
        /// </summary>
        public LineStyle? DefaultXGridlinesLineStyle { get; set; } = null;


        /// <summary>
        /// X方向网格线的厚度
        /// </summary>
        public double? DefaultXGridlinesThickness { get; set; } = null;


        /// <summary>
        /// x方向大网格线的颜色
        /// </summary>
        public OxyColor? DefaultMajorXGridlinesColor { get; set; } = null;


        /// <summary>
        /// x方向大网格的线型
        /// </summary>
        public LineStyle? DefaultMajorXGridlinesLineStyle { get; set; } = null;


        /// <summary>
        /// x方向大网格的厚度
        /// </summary>
        public double? DefaultMajorXGridlinesThickness { get; set; } = null;


        /// <summary>
        /// 默认网格线线厚
        /// </summary>
        protected double defaultGridlineThickness = 1.5;


        /// <summary>
        /// 默认网格线线型
        /// </summary>
        protected LineStyle defaultGridlineStyle = LineStyle.Dash;
        #endregion


        #region 绑定变量相关


        //拖拽缩放开关
        /// <summary>
        /// 图形拖拽缩放弹框是否显示
        /// </summary>
        private bool isZoomAndPanPopupOpen = false;


        /// <summary>
        /// 图形拖拽缩放按钮状态
        /// </summary>
        private bool zoomAndPanPopupIsEnable = true;


        /// <summary>
        /// 图形拖拽缩放按钮可见性
        /// </summary>
        private Visibility zoomAndPanVisibility = Visibility.Visible;
        //图片导出开关
        private DelegateCommand<object> exportImageCommand;
        //图片复制开关
        private DelegateCommand<object> copyImageCommand;


        /// <summary>
        /// 图形保存按钮状态
        /// </summary>
        private bool saveImgBtnIsEnable = true;


        /// <summary>
        /// 图形保存按钮visibility
        /// </summary>
        private Visibility saveImgBtnVisibility = Visibility.Visible;


        /// <summary>
        /// 剪贴板按钮状态
        /// </summary>
        private bool copyToClipBoardBtnIsEnable = true;


        /// <summary>
        /// 剪贴板按钮Visibility
        /// </summary>
        private Visibility copyToClipBoardBtnVisibility = Visibility.Visible;


        /// <summary>
        /// 单个游标按钮使能
        /// </summary>
        private bool singleMovableBtnEnable = true;


        /// <summary>
        /// 单个游标按钮可见性
        /// </summary>
        private Visibility singleMovableBtnVisiblity = Visibility.Visible;


        /// <summary>
        /// 注释模式狀態位
        /// </summary>
        private BaseScopeChart.Model.AnnotationMode annotationMode = BaseScopeChart.Model.AnnotationMode.None;


        /// <summary>
        /// 双游标按钮使能
        /// </summary>
        private bool doubleMovableBtnEnable = true;


        /// <summary>
        /// 双游标按钮可见性
        /// </summary>
        private Visibility doubleMovableBtnVisiblity = Visibility.Collapsed;
        //图例开关
        private bool scopeLegendVisiable = false;
        //导入导出开关
        private bool importConfigBtnEnable = false;
        private Visibility importConfigBtnVisibility = Visibility.Collapsed;
        private bool exportConfigBtnEnable = false;
        private Visibility exportConfigBtnVisibility = Visibility.Collapsed;
        private bool importFigureDataBtnEnable = false;
        private Visibility importFigureDataBtnVisibility = Visibility.Collapsed;
        private bool exportFigureDataBtnEnable = true;
        private Visibility exportFigureDataBtnVisibility = Visibility.Collapsed;
        //轴翻转
        private bool isReverse = true;
        private bool reverseYAxesBtnIsEnable = true;
        private Visibility reverseYAxesBtnVisibility = Visibility.Visible;
        //网格开关
        private bool isGridLinesPopupOpen = false;
        private bool gridLineDisplayIsEnable = true;
        private Visibility gridLineDisplayVisibility = Visibility.Visible;
        private DelegateCommand<object> gridLinesDisplayCommand;
        //堆叠开关
        private bool verticalStackTraceEnable = false;
        private bool verticalStackTraceBtnIsEnable = false;
        private Visibility verticalStackTraceBtnVisibility = Visibility.Visible;
        //复原图形开关
        private bool restorePlotBtnIsEnable = true;
        private Visibility restorePlotBtnVisibility = Visibility.Visible;
        //清除Trace数据开关
        private bool clearTraceDataBtnEnable = false;
        private Visibility clearTraceDataBtnVisibility = Visibility.Visible;


        //常用操作开关
        private ICommand commonOperationCommand;


        /// <summary>
        /// 锁对象
        /// </summary>
        protected object scopePlotModelAxeslock = new object();


        #endregion


        public BaseScopeChartNew()
            : base()
        {
            InitializeComponent();


            Loaded += (s, e) =>
            {
                Initialize();
                return;
            };
        }


        public BaseScopeChartNew(ObservableCollection<Model.AxisDto> axesDtos, ObservableCollection<Model.SeriesDto> seriesDtos, bool isCurrentLog, BaseExtendButtonVisibility btnVisibility = BaseExtendButtonVisibility.Default)
            : this()
        {
            AxesDtos = axesDtos;
            this.SeriesDtos = seriesDtos;
            BaseExtendButtons = btnVisibility;
            scopeLegendVisiable = false;
            ScopeLegendVisiable = isCurrentLog;
            Initialize();
        }

        #region 属性
        public BaseExtendButtonVisibility BaseExtendButtons
        {
            get => (BaseExtendButtonVisibility)GetValue(BaseExtendButtonsProperty);
            set => SetValue(BaseExtendButtonsProperty, value);
        }

        public ObservableCollection<Button> CustomButtons
        {
            get => (ObservableCollection<Button>)GetValue(CustomButtonsProperty);
            set => SetValue(CustomButtonsProperty, value);
        }

        public string ScopeInfo
        {
            get => (string)GetValue(ScopeInfoProperty);
            set => SetValue(ScopeInfoProperty, value);
        }

        public string CultureName
        {
            get => (string)GetValue(CultureNameProperty);
            set => SetValue(CultureNameProperty, value);
        }

        public ObservableCollection<Model.AxisDto> AxesDtos
        {
            get => axesDtos;
            set { axesDtos = value; OnPropertyChanged(); }
        }

        public ObservableCollection<Model.SeriesDto> SeriesDtos
        {
            get => seriesDtos;
            set { seriesDtos = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// 图例是否显示
        /// </summary>
        public bool ScopeLegendVisiable
        {
            get => scopeLegendVisiable;
            set
            {
                scopeLegendVisiable = value;
                chartPlotModel?.IsLegendVisible = value;
                chartPlotModel?.InvalidatePlot(false);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 派生示波器使用的Plot模型
        /// </summary>
        protected PlotModel ChartPlotModel => chartPlotModel;
        #endregion

        /// <summary>
        /// 按轴数据和系列数据重建Plot模型，并按额外按键设置导入导出按键
        /// </summary>
        public void Initialize()
        {
            chartPlotModel = new PlotModel { Subtitle = ScopeInfo, IsLegendVisible = scopeLegendVisiable };
            chartPlotModel.Legends.Add(new Legend());
            foreach (var axisDto in AxesDtos ?? [])
            {
                chartPlotModel.Axes.Add(new LinearAxis
                {
                    Key = axisDto.Key,
                    Title = axisDto.Title,
                    TextColor = axisDto.TextColor,
                    IsPanEnabled = axisDto.IsPanEnable,
                    IsZoomEnabled = axisDto.IsZoomEnabled,
                    MajorGridlineStyle = axisDto.ShowMajorGridLines ? defaultGridlineStyle : LineStyle.None,
                    MajorGridlineThickness = axisDto.MajorGridlineThickness
                });
            }
            foreach (var seriesDto in SeriesDtos ?? [])
            {
                chartPlotModel.Series.Add(new LineSeries { Title = seriesDto.Title, Color = seriesDto.SeriesColor, IsVisible = seriesDto.IsVisible });
            }
            ChartPlotView.Model = chartPlotModel;

            (importConfigBtnEnable, importConfigBtnVisibility) = extendButton(BaseExtendButtonVisibility.ImportConfig);
            (exportConfigBtnEnable, exportConfigBtnVisibility) = extendButton(BaseExtendButtonVisibility.ExportConfig);
            (importFigureDataBtnEnable, importFigureDataBtnVisibility) = extendButton(BaseExtendButtonVisibility.ImportFigureData);
            (exportFigureDataBtnEnable, exportFigureDataBtnVisibility) = extendButton(BaseExtendButtonVisibility.ExportFigureData);

            (bool, Visibility) extendButton(BaseExtendButtonVisibility button)
                => BaseExtendButtons.HasFlag(button) ? (true, Visibility.Visible) : (false, Visibility.Collapsed);
        }

        private static void initializeControlCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((BaseScopeChartNew)d).Initialize();

        private static void changeScopeInfoCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = (BaseScopeChartNew)d;
            chart.chartPlotModel?.Subtitle = (string)e.NewValue;
            chart.chartPlotModel?.InvalidatePlot(false);
        }

        private static void changeCultureCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((BaseScopeChartNew)d).Language = XmlLanguage.GetLanguage((string)e.NewValue ?? string.Empty);

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected abstract bool ExportConfig(string filePath);
        protected abstract bool ImportConfig(string filePath);
        protected abstract bool ImportFigureData(string filePath);
        protected abstract bool ExportFigureData(string filePath);
    }
}
