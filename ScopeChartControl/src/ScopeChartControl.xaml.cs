/*
 * Hosts an OxyPlot chart as a WPF user control whose dependency properties drive a device-specific
 * PlotViewModel. That model is the shared state. It is created lazily from DeviceType, either on
 * Loaded or when FigurePointSource first gets data. Channel properties hand the selection to the
 * model and re-split the current samples. FigurePointSource redraws from samples converted to
 * double, and FigurePointSourceForCS appends samples once continuous sampling is initialized.
 * Three sampling flags decide when continuous display starts and ends. Property callbacks, Loaded
 * and toolbar commands run inside Guard, which turns exceptions into ExceptionEvent and a log
 * entry.
 */
using DT.SDK;
using DT.SDK.Model;
using LogView.Logger;
using LogView.Logger.SinkHelper;
using MaterialDesignThemes.Wpf;
using Microsoft.Win32;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using ScopeChartControl.Extensions;
using ScopeChartControl.Model;
using ScopeChartControl.Model.DT18E;
using ScopeChartControl.Model.DT18M;
using ScopeChartControl.ValueConverters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Clipboard = System.Windows.Clipboard;
using Color = System.Windows.Media.Color;
using Cursors = System.Windows.Input.Cursors;
using GridViewColumn = System.Windows.Controls.GridViewColumn;
using ScopeData = DT.SDK.ScopeData;
using ValueType = DT.SDK.ValueType;


namespace ScopeChartControl
{
    public partial class ScopeChart : UserControl, INotifyPropertyChanged
    {
        private const string VERSION = "1.0.1";

        /// <summary>
        /// InitModel routes PlotViewModel errors to this logger through LogAction.
        /// </summary>
        private readonly ICommonLogger _logger =  DT.Common.Utils.LoggerUtil.GetLogger(nameof(ScopeChart)).SetConnectionString(Source.Dashboard); 

        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached. The popup setters call it after every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public delegate void ScopeChartControlExceptionEventHandler(object sender, ScopeChartControlExceptionEventArgs e);
        private ScopeChartControlExceptionEventHandler _exceptionEventHandler;
        /// <summary>
        /// Guard raises this event with the exception's message and the exception itself when a
        /// property callback, toolbar command or the Loaded handler throws.
        /// </summary>
        public event ScopeChartControlExceptionEventHandler ExceptionEvent
        {
            add
            {
                _exceptionEventHandler += value;
            }
            remove
            {
                // Removal is skipped when nothing is attached. Removing a delegate that was never
                // added leaves the list unchanged.
                if (null != _exceptionEventHandler)
                {
                    _exceptionEventHandler -= value;
                }
            }
        }

        private EventHandler _resetClearDataTimeEventHandler;
        /// <summary>
        /// Raised with EventArgs.Empty right after the clear-trace toolbar command has cleared the
        /// model's points.
        /// </summary>
        public event EventHandler ResetClearDataTimeEvent
        {
            add
            {
                _resetClearDataTimeEventHandler += value;
            }
            remove
            {
                if (null != _resetClearDataTimeEventHandler)
                {
                    _resetClearDataTimeEventHandler -= value;
                }
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Set once by InitModel and then used by every callback and toolbar command. It stays null
        /// until Loaded or the first FigurePointSource value, so most callers check it first.
        /// Toolbar commands use it directly, so a click before it exists throws inside Guard and is
        /// reported.
        /// </summary>
        private PlotViewModel _model;

        private bool isLoad = false;


        #endregion

        #region Dependency Property


        public static readonly DependencyProperty ConfigFileDataProperty = DependencyProperty.Register(
            "ConfigFileData", typeof(byte[]), typeof(ScopeChart), new PropertyMetadata(default(byte[])));

        /// <summary>
        /// HandChannels reads this object-typed value as IEnumerable and keeps only
        /// ChannelSelectionParam items. A change re-splits the data only once the model exists.
        /// </summary>
        public static readonly DependencyProperty ChannelSelectionParamSourceProperty = DependencyProperty.Register(
            "ChannelSelectionParamSource", typeof(object), typeof(ScopeChart),  new PropertyMetadata(default(dynamic), Callback(chart => chart.ChannelsChanged())));

        public static readonly DependencyProperty ScopeTriggerSourceProperty = DependencyProperty.Register(
            "ScopeTriggerSource", typeof(ScopeRefTrigger), typeof(ScopeChart), new PropertyMetadata(default(ScopeRefTrigger)));

        public static readonly DependencyProperty FigurePointSourceProperty = DependencyProperty.Register(
            "FigurePointSource", typeof(ScopeData), typeof(ScopeChart),new PropertyMetadata( default(ScopeData),new PropertyChangedCallback((d, e) =>
            {
                // A null new value is ignored, so clearing the binding keeps the last trace. A
                // non-null value runs InitChartData, which creates the model if Loaded has not
                // fired yet.
                if (e.NewValue!=null)
                {
                    var chart = (ScopeChart)d;
                    chart.Guard(chart.InitChartData);
                }
                
            })));

        /// <summary>
        /// This flag shares UpdateSamplingState with IsContinuousScope and
        /// IsContinuousSamplingInProgress, so any of the three re-evaluates the whole state.
        /// </summary>
        public static readonly DependencyProperty IsSamplingInProgressProperty = DependencyProperty.Register(
            "IsSamplingInProgress", typeof(bool), typeof(ScopeChart), new PropertyMetadata(default(bool), Callback(chart => chart.UpdateSamplingState())));

        /// <summary>
        ///  語言
        /// </summary>
        public static readonly DependencyProperty CultureNameProperty =
            DependencyProperty.Register("CultureName", typeof(string), typeof(ScopeChart),
                new PropertyMetadata(default(string)));

        /// <summary>
        /// Continuous display starts only while this flag and IsContinuousSamplingInProgress are
        /// both true.
        /// </summary>
        public static readonly DependencyProperty IsContinuousScopeProperty = DependencyProperty.Register(
            "IsContinuousScope", typeof(bool), typeof(ScopeChart), new PropertyMetadata(default(bool), Callback(chart => chart.UpdateSamplingState())));

        //DT18M
        public static readonly DependencyProperty DT18MScopeDataListProperty = DependencyProperty.Register(
            "DT18MScopeDataList", typeof(List<KeyValuePair<decimal, ScopeData>>), typeof(ScopeChart),  default(PropertyMetadata));

        /// <summary>
        /// PropertyMetadata built from a callback alone leaves the default null, and HandChannels
        /// turns null into an empty list.
        /// </summary>
        public static readonly DependencyProperty DT18MChannelSelectionsProperty = DependencyProperty.Register(
            "DT18MChannelSelections",  typeof(List<ChannelSelectionReadModel>), typeof(ScopeChart),   new PropertyMetadata(Callback(chart => chart.ChannelsChanged())));

        /// <summary>
        /// Passing default(PropertyMetadata), which is null, registers this and the following DT18M
        /// properties with their type's default and no change callback.
        /// </summary>
        public static readonly DependencyProperty DT18MScopeTriggerProperty = DependencyProperty.Register(
            "DT18MScopeTrigger", typeof(ScopeRefTrigger), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MFigureConfigProperty = DependencyProperty.Register(
            "DT18MFigureConfig", typeof(KeyValuePair<decimal, ScopeData>), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MContinuousFigureConfigProperty = DependencyProperty.Register(
            "DT18MContinuousFigureConfig", typeof((bool isContinuous, decimal continuousStepNum , Dictionary<decimal, ScopeData> continuousFigure)), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MTriggerModeProperty = DependencyProperty.Register(
            "DT18MTriggerMode", typeof(TriggerModeType), typeof(ScopeChart), new PropertyMetadata(default(TriggerModeType)));

        /// <summary>
        /// The default is false, the bool type default, because the metadata supplies only a
        /// callback. This flag feeds both the sampling-in-progress state and the continuous
        /// condition.
        /// </summary>
        public static readonly DependencyProperty IsContinuousSamplingInProgressProperty = DependencyProperty.Register(
            "IsContinuousSamplingInProgress", typeof(bool), typeof(ScopeChart), new PropertyMetadata(Callback(chart => chart.UpdateSamplingState())));

        public static readonly DependencyProperty ChartTypeProperty = DependencyProperty.Register(
            "ChartType", typeof(ChartType), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MWaveCompareChannelsProperty = DependencyProperty.Register(
            "DT18MWaveCompareChannels", typeof(List<SampleChannelConfigReadModel>), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MWCFigurePointDataProperty = DependencyProperty.Register(
            "DT18MWCFigurePointData", typeof(KeyValuePair<decimal, ScopeData>), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MCutOffFrequencyProperty = DependencyProperty.Register(
            "DT18MCutOffFrequency", typeof(CalFuncRuntimeConfig), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MCutOffGainProperty = DependencyProperty.Register(
            "DT18MCutOffGain", typeof(CalFuncRuntimeConfig), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MBaseWCFigureDataProperty = DependencyProperty.Register(
            "DT18MBaseWCFigureData", typeof(ScopeData), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register(
            "IsLoading", typeof(bool), typeof(ScopeChart), new PropertyMetadata(false));


        /// <summary>
        /// Defaults to DT18M and is read only by InitModel, so changing it after the model exists
        /// has no effect. Any other value makes InitModel throw NotSupportedException, which Guard
        /// reports.
        /// </summary>
        public static readonly DependencyProperty DeviceTypeProperty = DependencyProperty.Register(
            "DeviceType", typeof(DeviceType), typeof(ScopeChart), new PropertyMetadata(DeviceType.DT18M));

        
        /// <summary>
        /// Each new value is appended through AddContinuousFigureData. WPF calls the callback only
        /// when the new value differs from the old one, so assigning an equal object again appends
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty FigurePointSourceForCSProperty = DependencyProperty.Register(
            "FigurePointSourceForCS", typeof(ScopeData), typeof(ScopeChart), new PropertyMetadata(default(ScopeData), Callback(chart => chart.AddContinuousFigureData())));

        /// <summary>
        /// Builds a change callback that casts the sender to ScopeChart and runs the action inside
        /// Guard. Exceptions from property changes are then reported instead of propagating to
        /// whoever set the property.
        /// </summary>
        private static PropertyChangedCallback Callback(Action<ScopeChart> action)
        {
            return (d, e) => ((ScopeChart)d).Guard(() => action((ScopeChart)d));
        }

        #endregion

        #region Popup Property
        private bool isZoomAndPanPopupOpen = false;

        private bool isFFTSettingPopupOpen = false;

        private bool isDisplayModeSwitchPopupOpen = false;

        private bool isGridLinesPopupOpen = false;

        private bool isHelpPopupOpen = false;
        private bool isSmoothPopupOpen= false;

        /// <summary>
        /// Like the other popup flags, the setter notifies unconditionally and does no equality
        /// check.
        /// </summary>
        public bool IsZoomAndPanPopupOpen
        {
            get { return isZoomAndPanPopupOpen; }
            set { isZoomAndPanPopupOpen = value; NotifyPropertyChanged(nameof(IsZoomAndPanPopupOpen)); }
        }

        public bool IsFFTSettingPopupOpen
        {
            get { return isFFTSettingPopupOpen; }
            set { isFFTSettingPopupOpen = value; NotifyPropertyChanged(nameof(IsFFTSettingPopupOpen)); }
        }

        public bool IsDisplayModeSwitchPopupOpen
        {
            get { return isDisplayModeSwitchPopupOpen; }
            set { isDisplayModeSwitchPopupOpen = value; NotifyPropertyChanged(nameof(IsDisplayModeSwitchPopupOpen)); }
        }

        public bool IsGridLinesPopupOpen
        {
            get { return isGridLinesPopupOpen; }
            set { isGridLinesPopupOpen = value; NotifyPropertyChanged(nameof(IsGridLinesPopupOpen)); }
        }

        public bool IsHelpPopupOpen
        {
            get { return isHelpPopupOpen; }
            set { isHelpPopupOpen = value; NotifyPropertyChanged(nameof(IsHelpPopupOpen)); }
        }

        #endregion

        #region ICommand

        private ICommand SamplingStartCommand;
        private ICommand SamplingStopCommand;
        private ICommand UploadScopeDataCommand;
        private ICommand ContinuousScopeDataCommand;


        #endregion

        /// <summary>
        /// InitializeComponent must run before the controller assignment and InitToolBar, because
        /// both use named elements it creates. Model creation waits for Loaded so DeviceType from
        /// markup or bindings is already applied.
        /// </summary>
        public ScopeChart()
        {
            ResourceDics.Load();
            InitializeComponent();
            // The drag radio handlers cast Controller back to ScopePlotController, so this type
            // must stay in place.
            ChartPlotView.Controller = new ScopePlotController();
            InitToolBar();
            Loaded += (sender, e) => Guard(InitModel);
        }

        /// <summary>
        /// 工具栏按钮各做其名称所说的一件事
        /// </summary>
        private void InitToolBar()
        {
            SaveImgBtn.Command = ToolBarCommand(SaveImage);
            CopyToClipBoardBtn.Command = ToolBarCommand(() => Clipboard.SetImage(ChartImage()));
            // Chained assignment gives the main and WC buttons the same command instance.
            SingleMovableBtn.Command = WCSingleMovableBtn.Command = ToolBarCommand(() => _model.SwitchAnnotationMode(AnnotationMode.Single));
            DoubleMovableBtn.Command = ToolBarCommand(() => _model.SwitchAnnotationMode(AnnotationMode.Double));
            LegendDisplayBtn.Command = WCLegendDisplayBtn.Command = ToolBarCommand(() => _model.ScopeLegendVisiable = !_model.ScopeLegendVisiable);
            ImportFigureDataBtn.Command = WCImportFigureDataBtn.Command = ToolBarCommand(() => _model.ImportFigureData());
            ExportFigureDataBtn.Command = WCExportFigureDataBtn.Command = ToolBarCommand(() => _model.ExportFigureData());
            ImportConfigBtn.Command = ToolBarCommand(() => _model.ImportConfig());
            ExportConfigBtn.Command = ToolBarCommand(() => _model.ExportConfig());
            ReverseYAxesBtn.Command = ToolBarCommand(() => _model.IsReverse = !_model.IsReverse);
            YAxisGroupedBtn.Command = ToolBarCommand(() => _model.YAxesGroupByUnit = !_model.YAxesGroupByUnit);
            VerticalStackTraceBtn.Command = ToolBarCommand(() => _model.VerticalStackTraceEnable = !_model.VerticalStackTraceEnable);
            RestorePlotBtn.Command = WCRestorePlotBtn.Command = ToolBarCommand(() => _model.RestorePlot());
            // The points are cleared before the event is raised, so handlers run after the trace
            // is empty.
            ClearTraceDataBtn.Command = ToolBarCommand(() =>
            {
                _model.ClearPoints();
                _resetClearDataTimeEventHandler?.Invoke(this, EventArgs.Empty);
            });
            // This is a direct cast, so on a DT18E model it throws InvalidCastException, which
            // Guard reports. InitModel collapses this toolbar for non-DT18M models.
            WaveformCompareBtn.Command = ToolBarCommand(() => ((DT18MPlotViewModel)_model).SwitchChartType(ChartTypeMode.WaveformComparison));
            CancelWaveformCompareBtn.Command = ToolBarCommand(() => ((DT18MPlotViewModel)_model).SwitchChartType(ChartTypeMode.None));
        }

        /// <summary>
        /// The command parameter is ignored and CanExecute keeps DelegateCommand's default of true.
        /// </summary>
        private ICommand ToolBarCommand(Action action)
        {
            return new DelegateCommand(parameter => Guard(action));
        }

        /// <summary>
        /// Both radios cast Controller to ScopePlotController. The zoom radio passes true to
        /// BindLeftDrag and the pan radio passes false.
        /// </summary>
        private void DragZoomRadio_Click(object sender, RoutedEventArgs e)
        {
            ((ScopePlotController)ChartPlotView.Controller).BindLeftDrag(true);
        }

        private void DragPanRadio_Click(object sender, RoutedEventArgs e)
        {
            ((ScopePlotController)ChartPlotView.Controller).BindLeftDrag(false);
        }

        /// <summary>
        /// ChartPlotView画成的位图
        /// </summary>
        private BitmapSource ChartImage()
        {
            // Uses the laid-out size, and the int casts truncate fractions, e.g. 640.7 becomes 640
            // pixels.
            double width = ChartPlotView.ActualWidth, height = ChartPlotView.ActualHeight;
            var visual = new System.Windows.Media.DrawingVisual();
            using (var context = visual.RenderOpen())
            {
                // Painting the view through a VisualBrush into a new visual at (0,0) keeps the
                // image anchored at the origin, whatever the view's offset in its parent.
                context.DrawRectangle(new System.Windows.Media.VisualBrush(ChartPlotView), null, new Rect(0, 0, width, height));
            }
            // At 96 DPI one device-independent unit is one pixel, so the bitmap matches the
            // truncated actual size.
            var bitmap = new RenderTargetBitmap((int)width, (int)height, 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        private void SaveImage()
        {
            var dialog = new SaveFileDialog { Filter = "PNG image (*.png)|*.png" };
            // Cancelling the dialog writes nothing. File.Create overwrites an existing file of the
            // same name.
            if (dialog.ShowDialog() == true)
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(ChartImage()));
                using var stream = File.Create(dialog.FileName);
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// 属性回调和工具栏操作的异常不抛给窗口: 发ExceptionEvent, 并交给PlotViewModel的LogAction
        /// </summary>
        private void Guard(Action action)
        {
            // Only exceptions thrown synchronously by the action are caught, and execution then
            // continues as if it had returned. LogAction is null until InitModel sets it, so
            // earlier failures only raise ExceptionEvent.
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _exceptionEventHandler?.Invoke(this, new ScopeChartControlExceptionEventArgs(ex.Message, ex));
                _model?.LogAction?.Invoke(ex, ex.Message);
            }
        }

        /// <summary>
        /// 按设备类型创建一次PlotViewModel
        /// </summary>
        private void InitModel()
        {
            // Loaded can fire more than once, and InitChartData also calls this method, so later
            // calls must not replace the model.
            if (_model != null)
            {
                return;
            }
            var deviceType = (DeviceType)GetValue(DeviceTypeProperty);
            // The switch throws before the assignment, so an unsupported type leaves _model null
            // and the next call tries again.
            _model = deviceType switch
            {
                DeviceType.DT18E => new DT18EPlotViewModel(),
                DeviceType.DT18M => new DT18MPlotViewModel(),
                _ => throw new NotSupportedException(deviceType.ToString())
            };
            // Only the message is logged, and the exception argument is not forwarded.
            _model.LogAction = (ex, message) => _logger.Error(message);
            _model.Init(deviceType.ToString(), string.Empty);
            ChartPlotView.Model = _model.ChartPlotModel;
            ((FrameworkElement)Content).DataContext = _model;
            WaveformCompareToolBar.Visibility = _model is DT18MPlotViewModel ? Visibility.Visible : Visibility.Collapsed;
            // Sampling flags that changed before the model existed returned early in their
            // callbacks. This call applies them now.
            UpdateSamplingState();
        }

        /// <summary>
        /// 把通道交给PlotViewModel: DT18E用ChannelSelectionParamSource, DT18M用DT18MChannelSelections
        /// </summary>
        private void HandChannels()
        {
            switch (_model)
            {
                case DT18EPlotViewModel dt18E:
                    // For example, a list holding two ChannelSelectionParam items and one string
                    // passes two items. A null or non-enumerable source passes an empty
                    // collection.
                    dt18E.SetChannelSelectionParams((GetValue(ChannelSelectionParamSourceProperty) as IEnumerable)?.OfType<ChannelSelectionParam>() ?? []);
                    break;
                case DT18MPlotViewModel dt18M:
                    // A null property value becomes an empty list.
                    dt18M.SetChannelSelections((List<ChannelSelectionReadModel>)GetValue(DT18MChannelSelectionsProperty) ?? []);
                    break;
            }
        }

        /// <summary>
        /// 通道变了, 按新通道重新拆分显示的数据
        /// </summary>
        private void ChannelsChanged()
        {
            // Channel changes made before the model exists are picked up by the next
            // InitChartData, which calls HandChannels.
            if (_model != null)
            {
                InitChartData();
            }
        }

        /// <summary>
        /// 把FigurePointSource的采样值按选中的通道画到ChartPlotView
        /// </summary>
        private void InitChartData()
        {
            // The model must exist and hold the current channels before the samples are split into
            // them.
            InitModel();
            HandChannels();
            var scopeData = (ScopeData)GetValue(FigurePointSourceProperty);
            if (scopeData != null)
            {
                // Each sample is cast to double, e.g. 3 becomes 3.0. A null Datas makes ConvertAll
                // throw, and Guard reports the exception.
                _model.InitFigureData(Array.ConvertAll(scopeData.Datas, value => (double)value));
            }
        }

        /// <summary>
        /// 采样时导入按钮不可用; IsContinuousScope时连续采样开始则初始化并开始连续显示, 停止则结束
        /// </summary>
        private void UpdateSamplingState()
        {
            // Flags set before the model exists are applied when InitModel calls this method at
            // its end.
            if (_model == null)
            {
                return;
            }
            // Either flag counts as sampling, e.g. false and true gives true.
            _model.SetSamplingInProgress((bool)GetValue(IsSamplingInProgressProperty) || (bool)GetValue(IsContinuousSamplingInProgressProperty));
            bool continuous = (bool)GetValue(IsContinuousScopeProperty) && (bool)GetValue(IsContinuousSamplingInProgressProperty);
            // CSInitializationCompleted makes start and end run once per transition. For example,
            // toggling IsSamplingInProgress while continuous display is running matches neither
            // branch.
            if (continuous && !_model.CSInitializationCompleted)
            {
                // Channels are refreshed first so continuous data follows the current selection.
                // Pre-initialization, figure setup and start then run in that order.
                HandChannels();
                _model.PreInitialForContinuousSampling();
                _model.InitFigureDataForCS();
                _model.StartContinuousSampling();
            }
            else if (!continuous && _model.CSInitializationCompleted)
            {
                _model.EndContinuousSampling();
            }
        }

        private void AddContinuousFigureData()
        {
            var scopeData = (ScopeData)GetValue(FigurePointSourceForCSProperty);
            // Samples arriving before continuous initialization completes, or with no model, are
            // dropped rather than queued.
            if (scopeData != null && _model?.CSInitializationCompleted == true)
            {
                _model.AddContinuousFigureData(Array.ConvertAll(scopeData.Datas, value => (double)value));
            }
        }
    }
}
