/*
 * Abstract WPF user control that hosts an OxyPlot chart, builds its linear axes and line series
 * from observable collections of axis and series data, and exposes toolbar state and commands for
 * binding. The plot model is created on the first Initialize call, made from the Loaded handler,
 * the data constructor or any setter that reruns it. Initialize reruns when either data collection
 * is replaced or raises CollectionChanged, or when BaseExtendButtons or CustomButtons change. Each
 * rebuild removes only the axes and series whose Tag is a data object, so items added by derived
 * charts survive, and it mutates them under scopePlotModelAxeslock. Derived classes supply the
 * four file handlers that the common-operation command runs through pickFile.
 */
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
using BaseScopeChart.ValueConverters;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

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
        /// <summary>
        /// These import/export enable and visibility pairs only hold until the first Initialize,
        /// which overwrites all four pairs from the BaseExtendButtons flags.
        /// </summary>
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


        /// <summary>
        /// 转换器的静态图片取自空白占位图资源字典中同名的图片
        /// </summary>
        static BaseScopeChartNew()
        {
            // A static constructor runs once, before the first instance is created, so every
            // converter field is filled before any binding can ask for an image.
            var images = new ResourceDictionary { Source = new Uri("/BaseScopeChart;component/src/ValueConverters/PlaceholderImages.xaml", UriKind.Relative) };
            // Every public static field of every type in the converter namespace is set to the
            // resource whose key equals the field name; for example, a field named X receives
            // images["X"].
            foreach (var field in typeof(HelpImageConverter).Assembly.GetTypes()
                         .Where(type => type.Namespace == typeof(HelpImageConverter).Namespace)
                         .SelectMany(type => type.GetFields(BindingFlags.Public | BindingFlags.Static)))
                field.SetValue(null, images[field.Name]);
        }


        /// <summary>
        /// Constructor used from XAML. The plot model is not built here but on Loaded, so
        /// properties set by markup are in place before the first rebuild.
        /// </summary>
        public BaseScopeChartNew()
            : base()
        {
            InitializeComponent();


            Loaded += (s, e) =>
            {
                // Loaded can fire more than once, for example when the control is re-added to the
                // visual tree. The null check keeps a model that the data constructor or a setter
                // already built.
                if (chartPlotModel == null) Initialize();
                return;
            };
        }


        public BaseScopeChartNew(ObservableCollection<Model.AxisDto> axesDtos, ObservableCollection<Model.SeriesDto> seriesDtos, bool isCurrentLog, BaseExtendButtonVisibility btnVisibility = BaseExtendButtonVisibility.Default)
            : this()
        {
            // Each collection setter already runs Initialize, so the plot model exists from this
            // line on and its legend starts hidden.
            AxesDtos = axesDtos;
            this.SeriesDtos = seriesDtos;
            BaseExtendButtons = btnVisibility;
            // ScopeLegendVisiable then pushes isCurrentLog into the model created above and
            // notifies bindings.
            scopeLegendVisiable = false;
            ScopeLegendVisiable = isCurrentLog;
            // Final rebuild with both collections and the flags in place. It is needed because
            // assigning BaseExtendButtons a value equal to its current one raises no change
            // callback.
            Initialize();
        }

        #region 属性
        /// <summary>
        /// Flags property. Each change reruns Initialize through initializeControlCallback, which
        /// recomputes the four import/export buttons with HasFlag.
        /// </summary>
        public BaseExtendButtonVisibility BaseExtendButtons
        {
            get => (BaseExtendButtonVisibility)GetValue(BaseExtendButtonsProperty);
            set => SetValue(BaseExtendButtonsProperty, value);
        }

        /// <summary>
        /// Only replacing the collection reruns Initialize. Adding buttons to the same collection
        /// changes no dependency property value, so it raises no callback.
        /// </summary>
        public ObservableCollection<Button> CustomButtons
        {
            get => (ObservableCollection<Button>)GetValue(CustomButtonsProperty);
            set => SetValue(CustomButtonsProperty, value);
        }

        /// <summary>
        /// Shown as the plot subtitle. Initialize copies it when the model is created, and
        /// changeScopeInfoCallback updates an existing model.
        /// </summary>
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

        /// <summary>
        /// The setter detaches the old collection, attaches the new one, stores it, notifies, then
        /// rebuilds. Assigning the same instance again removes and re-adds the handler, so it stays
        /// subscribed exactly once.
        /// </summary>
        public ObservableCollection<Model.AxisDto> AxesDtos
        {
            get => axesDtos;
            set { observeDtos(axesDtos, value); axesDtos = value; OnPropertyChanged(); Initialize(); }
        }

        public ObservableCollection<Model.SeriesDto> SeriesDtos
        {
            get => seriesDtos;
            set { observeDtos(seriesDtos, value); seriesDtos = value; OnPropertyChanged(); Initialize(); }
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
                // Before the model exists, only the field is stored; Initialize later copies it
                // into the new model.
                chartPlotModel?.IsLegendVisible = value;
                // Passing false redraws without refreshing series data, which is enough for a
                // visibility change.
                chartPlotModel?.InvalidatePlot(false);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 派生示波器使用的Plot模型
        /// </summary>
        protected PlotModel ChartPlotModel => chartPlotModel;

        /// <summary>
        /// Two-way popup state; SetProperty notifies the view on each write.
        /// </summary>
        public bool IsZoomAndPanPopupOpen { get => isZoomAndPanPopupOpen; set => SetProperty(ref isZoomAndPanPopupOpen, value); }
        public bool ZoomAndPanPopupIsEnable => zoomAndPanPopupIsEnable;
        public Visibility ZoomAndPanVisibility => zoomAndPanVisibility;
        public bool SaveImgBtnIsEnable => saveImgBtnIsEnable;
        public Visibility SaveImgBtnVisibility => saveImgBtnVisibility;
        public bool CopyToClipBoardBtnIsEnable => copyToClipBoardBtnIsEnable;
        public Visibility CopyToClipBoardBtnVisibility => copyToClipBoardBtnVisibility;
        public bool SingleMovableBtnEnable => singleMovableBtnEnable;
        public Visibility SingleMovableBtnVisiblity => singleMovableBtnVisiblity;
        /// <summary>
        /// Written only by the single-cursor operation, which toggles between None and Single.
        /// </summary>
        public AnnotationMode AnnotationMode { get => annotationMode; private set => SetProperty(ref annotationMode, value); }
        public bool DoubleMovableBtnEnable => doubleMovableBtnEnable;
        public Visibility DoubleMovableBtnVisiblity => doubleMovableBtnVisiblity;
        /// <summary>
        /// Written only by Initialize, from the BaseExtendButtons flags.
        /// </summary>
        public bool ImportConfigBtnEnable { get => importConfigBtnEnable; private set => SetProperty(ref importConfigBtnEnable, value); }
        public Visibility ImportConfigBtnVisibility { get => importConfigBtnVisibility; private set => SetProperty(ref importConfigBtnVisibility, value); }
        public bool ExportConfigBtnEnable { get => exportConfigBtnEnable; private set => SetProperty(ref exportConfigBtnEnable, value); }
        public Visibility ExportConfigBtnVisibility { get => exportConfigBtnVisibility; private set => SetProperty(ref exportConfigBtnVisibility, value); }
        public bool ImportFigureDataBtnEnable { get => importFigureDataBtnEnable; private set => SetProperty(ref importFigureDataBtnEnable, value); }
        public Visibility ImportFigureDataBtnVisibility { get => importFigureDataBtnVisibility; private set => SetProperty(ref importFigureDataBtnVisibility, value); }
        public bool ExportFigureDataBtnEnable { get => exportFigureDataBtnEnable; private set => SetProperty(ref exportFigureDataBtnEnable, value); }
        public Visibility ExportFigureDataBtnVisibility { get => exportFigureDataBtnVisibility; private set => SetProperty(ref exportFigureDataBtnVisibility, value); }
        public bool ReverseYAxesBtnIsEnable => reverseYAxesBtnIsEnable;
        public Visibility ReverseYAxesBtnVisibility => reverseYAxesBtnVisibility;
        public bool IsGridLinesPopupOpen { get => isGridLinesPopupOpen; set => SetProperty(ref isGridLinesPopupOpen, value); }
        public bool GridLineDisplayIsEnable => gridLineDisplayIsEnable;
        public Visibility GridLineDisplayVisibility => gridLineDisplayVisibility;
        public bool VerticalStackTraceEnable => verticalStackTraceEnable;
        public bool VerticalStackTraceBtnIsEnable => verticalStackTraceBtnIsEnable;
        public Visibility VerticalStackTraceBtnVisibility => verticalStackTraceBtnVisibility;
        public bool RestorePlotBtnIsEnable => restorePlotBtnIsEnable;
        public Visibility RestorePlotBtnVisibility => restorePlotBtnVisibility;
        public bool ClearTraceDataBtnEnable => clearTraceDataBtnEnable;
        public Visibility ClearTraceDataBtnVisibility => clearTraceDataBtnVisibility;

        /// <summary>
        /// 图形导出为PNG文件
        /// </summary>
        public DelegateCommand<object> ExportImageCommand => exportImageCommand ??= new DelegateCommand<object>(_ =>
            pickFile(new SaveFileDialog { Filter = "PNG|*.png" }, filePath =>
            {
                // The image is the chart at its current on-screen size (see plotImage).
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(plotImage()));
                // File.Create overwrites an existing file. An exception here propagates out of the
                // command and is not logged by pickFile.
                using var stream = File.Create(filePath);
                encoder.Save(stream);
                // Returning true tells pickFile not to log a failure.
                return true;
            }));

        /// <summary>
        /// 图形复制到剪贴板
        /// </summary>
        public DelegateCommand<object> CopyImageCommand => copyImageCommand ??= new DelegateCommand<object>(_ => Clipboard.SetImage(plotImage()));

        /// <summary>
        /// 按轴数据的勾选显示或隐藏该轴的大网格线, 参数为轴数据
        /// </summary>
        public DelegateCommand<object> GridLinesDisplayCommand => gridLinesDisplayCommand ??= new DelegateCommand<object>(parameter =>
        {
            // The parameter must be an AxisDto; any other type makes the cast throw.
            var axisDto = (Model.AxisDto)parameter;
            // The axis is found by reference through its Tag, which Initialize sets to the data
            // object. First throws if no current axis carries this object.
            showMajorGridLines(chartPlotModel.Axes.First(axis => axis.Tag == axisDto), axisDto.ShowMajorGridLines);
            chartPlotModel.InvalidatePlot(false);
        });

        /// <summary>
        /// 常用操作, 参数为控件在BaseFeatureNameConstants中的名称
        /// </summary>
        public ICommand CommonOperationCommand => commonOperationCommand ??= new DelegateCommand<string>(commonOperation);
        #endregion

        /// <summary>
        /// 首次调用时建立Plot模型; 按轴数据和系列数据更新由它们建立的轴和曲线(派生示波器加的保留), 并按额外按键设置导入导出按键
        /// </summary>
        public void Initialize()
        {
            // The model is created once and then reused, so the view's Model, legends and
            // annotations persist across rebuilds.
            if (chartPlotModel == null)
            {
                // Subtitle and legend visibility are copied from the current property values,
                // which may have been set before the model existed.
                chartPlotModel = new PlotModel { Subtitle = ScopeInfo, IsLegendVisible = scopeLegendVisiable };
                chartPlotModel.Legends.Add(new Legend());
                ChartPlotView.Model = chartPlotModel;
            }
            // scopePlotModelAxeslock guards changes to the axis and series lists; the derived
            // chart's Y-axis grouping takes the same lock.
            lock (scopePlotModelAxeslock)
            {
                // ToList takes a snapshot, because removing from the live collection while
                // enumerating it would throw.
                foreach (var axis in chartPlotModel.Axes.Where(axis => axis.Tag is Model.AxisDto).ToList())
                    chartPlotModel.Axes.Remove(axis);
                foreach (var series in chartPlotModel.Series.Where(series => series.Tag is Model.SeriesDto).ToList())
                    chartPlotModel.Series.Remove(series);
                // A null collection counts as empty, so an early Initialize leaves only the items
                // added by derived charts.
                foreach (var axisDto in AxesDtos ?? [])
                {
                    var axis = new LinearAxis
                    {
                        Tag = axisDto,
                        Key = axisDto.Key,
                        Title = axisDto.Title,
                        TextColor = axisDto.TextColor,
                        IsPanEnabled = axisDto.IsPanEnable,
                        IsZoomEnabled = axisDto.IsZoomEnabled
                    };
                    // Called after Tag is set, because showMajorGridLines reads the AxisDto from
                    // axis.Tag to pick the thickness.
                    showMajorGridLines(axis, axisDto.ShowMajorGridLines);
                    chartPlotModel.Axes.Add(axis);
                }
                foreach (var seriesDto in SeriesDtos ?? [])
                {
                    // New series start with no points and no Y-axis key; any previous series for
                    // the same data object was removed above.
                    chartPlotModel.Series.Add(new LineSeries { Tag = seriesDto, Title = seriesDto.Title, Color = seriesDto.SeriesColor, IsVisible = seriesDto.IsVisible });
                }
            }
            // Passing true makes OxyPlot refresh data from the series, unlike the redraw-only
            // false calls elsewhere.
            chartPlotModel.InvalidatePlot(true);

            (ImportConfigBtnEnable, ImportConfigBtnVisibility) = extendButton(BaseExtendButtonVisibility.ImportConfig);
            (ExportConfigBtnEnable, ExportConfigBtnVisibility) = extendButton(BaseExtendButtonVisibility.ExportConfig);
            (ImportFigureDataBtnEnable, ImportFigureDataBtnVisibility) = extendButton(BaseExtendButtonVisibility.ImportFigureData);
            (ExportFigureDataBtnEnable, ExportFigureDataBtnVisibility) = extendButton(BaseExtendButtonVisibility.ExportFigureData);

            (bool, Visibility) extendButton(BaseExtendButtonVisibility button)
                => BaseExtendButtons.HasFlag(button) ? (true, Visibility.Visible) : (false, Visibility.Collapsed);
        }

        /// <summary>
        /// 按默认网格线样式显示或隐藏轴的大网格线; X轴先用设了的X方向大网格默认值, 轴数据设了粗细(大于0)的用它
        /// </summary>
        private void showMajorGridLines(Axis axis, bool show)
        {
            // Worked example: with DefaultMajorXGridlinesThickness unset, an X axis whose data
            // object sets thickness 2 gets 2. With thickness 0 it falls back to 1.5. If the X
            // default is 3, an X axis gets 3 whatever its data object says. Vertical axes never
            // use the X defaults.
            bool isX = axis.IsHorizontal();
            // Hiding only sets the style to None; the thickness below is still computed, so
            // showing again needs no other state.
            axis.MajorGridlineStyle = !show ? LineStyle.None : isX && DefaultMajorXGridlinesLineStyle is LineStyle style ? style : defaultGridlineStyle;
            axis.MajorGridlineThickness = isX && DefaultMajorXGridlinesThickness is double thickness ? thickness
                : axis.Tag is Model.AxisDto { MajorGridlineThickness: > 0 } axisDto ? axisDto.MajorGridlineThickness : defaultGridlineThickness;
            // The colour changes only for X axes with a default set; otherwise the axis keeps
            // whatever colour it already had.
            if (isX && DefaultMajorXGridlinesColor is OxyColor color)
                axis.MajorGridlineColor = color;
        }

        /// <summary>
        /// featureName comes from the command parameter; a name that matches no case does nothing.
        /// </summary>
        private void commonOperation(string featureName)
        {
            switch (featureName)
            {
                case BaseFeatureNameConstants.LegendDisplayBtn:
                    // The toggle goes through the property so the model, the redraw and the
                    // bindings all update together.
                    ScopeLegendVisiable = !ScopeLegendVisiable;
                    break;
                case BaseFeatureNameConstants.ImportConfigBtn:
                    // These dialogs set no filter, so any file can be chosen; the abstract handler
                    // decides success.
                    pickFile(new OpenFileDialog(), ImportConfig);
                    break;
                case BaseFeatureNameConstants.ExportConfigBtn:
                    pickFile(new SaveFileDialog(), ExportConfig);
                    break;
                case BaseFeatureNameConstants.ImportFigureDataBtn:
                    pickFile(new OpenFileDialog(), ImportFigureData);
                    break;
                case BaseFeatureNameConstants.ExportFigureDataBtn:
                    pickFile(new SaveFileDialog(), ExportFigureData);
                    break;
                case BaseFeatureNameConstants.ReverseYAxesBtn:
                    // Swapping StartPosition and EndPosition flips a vertical axis; for example,
                    // 0..1 becomes 1..0, which puts the maximum at the bottom. A second press
                    // restores it, and isReverse flips each time to track which state is shown.
                    foreach (var axis in chartPlotModel.Axes.Where(axis => axis.IsVertical()))
                        (axis.StartPosition, axis.EndPosition) = (axis.EndPosition, axis.StartPosition);
                    isReverse = !isReverse;
                    chartPlotModel.InvalidatePlot(false);
                    break;
                case BaseFeatureNameConstants.RestorePlotBtn:
                    // ResetAllAxes discards zoom and pan on every axis, horizontal and vertical.
                    chartPlotModel.ResetAllAxes();
                    chartPlotModel.InvalidatePlot(false);
                    break;
                case BaseFeatureNameConstants.SingleMovableBtn:
                    // Pressing the button toggles the mode between Single and None.
                    AnnotationMode = annotationMode == AnnotationMode.Single ? AnnotationMode.None : AnnotationMode.Single;
                    // Every existing cursor is removed first (over a snapshot list), so at most
                    // one cursor exists after turning on and none after turning off.
                    foreach (var cursor in chartPlotModel.Annotations.OfType<MovableLineAnnotationBase>().ToList())
                        chartPlotModel.Annotations.Remove(cursor);
                    if (annotationMode == AnnotationMode.Single)
                        chartPlotModel.Annotations.Add(new MovableLineAnnotationBase(AnnotationMode.Single));
                    chartPlotModel.InvalidatePlot(false);
                    break;
            }
        }

        /// <summary>
        /// 在文件对话框中选文件并处理, 处理失败时记入日志
        /// </summary>
        private static void pickFile(FileDialog dialog, Func<string, bool> fileAction)
        {
            // ShowDialog returns a nullable bool, so cancel or close skips the action. The log
            // line uses the handler's method name, for example "ImportConfig failed: <path>".
            // Exceptions thrown by the action are not caught here.
            if (dialog.ShowDialog() == true && !fileAction(dialog.FileName))
                _logger.Error($"{fileAction.Method.Name} failed: {dialog.FileName}");
        }

        /// <summary>
        /// 图形的位图
        /// </summary>
        private BitmapSource plotImage()
        {
            // The bitmap size is the view's laid-out size truncated to whole pixels; for example,
            // 800.6 x 400.2 gives 800 x 400.
            double width = ChartPlotView.ActualWidth, height = ChartPlotView.ActualHeight;
            var visual = new DrawingVisual();
            using (var context = visual.RenderOpen())
                context.DrawRectangle(new VisualBrush(ChartPlotView), null, new Rect(0, 0, width, height));
            // 96 dpi makes one pixel equal one device-independent unit, so the bitmap matches the
            // on-screen size.
            var bitmap = new RenderTargetBitmap((int)width, (int)height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        /// <summary>
        /// 轴数据或系列数据的集合增删时更新Plot模型
        /// </summary>
        private void observeDtos(INotifyCollectionChanged oldDtos, INotifyCollectionChanged newDtos)
        {
            // Either side may be null, so the first assignment (old null) and clearing (new null)
            // both work.
            if (oldDtos != null)
                oldDtos.CollectionChanged -= dtosChanged;
            if (newDtos != null)
                newDtos.CollectionChanged += dtosChanged;
        }

        /// <summary>
        /// Any add, remove, replace, move or reset triggers a full rebuild. Changes to properties
        /// inside an item do not, since only the collection event is observed.
        /// </summary>
        private void dtosChanged(object? sender, NotifyCollectionChangedEventArgs e) => Initialize();

        /// <summary>
        /// Shared by BaseExtendButtons and CustomButtons.
        /// </summary>
        private static void initializeControlCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((BaseScopeChartNew)d).Initialize();

        private static void changeScopeInfoCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = (BaseScopeChartNew)d;
            // Before the model exists, this update is skipped; Initialize reads ScopeInfo when it
            // creates the model.
            chart.chartPlotModel?.Subtitle = (string)e.NewValue;
            chart.chartPlotModel?.InvalidatePlot(false);
        }

        /// <summary>
        /// A null culture name is passed on as an empty string, since GetLanguage does not accept
        /// null.
        /// </summary>
        private static void changeCultureCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((BaseScopeChartNew)d).Language = XmlLanguage.GetLanguage((string)e.NewValue ?? string.Empty);

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// SetProperty assigns and notifies every time, including when the value is unchanged.
        /// </summary>
        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Derived charts implement the file handlers; returning false makes pickFile log the
        /// failure with the chosen path.
        /// </summary>
        protected abstract bool ExportConfig(string filePath);
        protected abstract bool ImportConfig(string filePath);
        protected abstract bool ImportFigureData(string filePath);
        protected abstract bool ExportFigureData(string filePath);
    }
}
