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
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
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

        private readonly ICommonLogger _logger =  DT.Common.Utils.LoggerUtil.GetLogger(nameof(ScopeChart)).SetConnectionString(Source.Dashboard); 

        #region Event

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public delegate void ScopeChartControlExceptionEventHandler(object sender, ScopeChartControlExceptionEventArgs e);
        private ScopeChartControlExceptionEventHandler _exceptionEventHandler;
        public event ScopeChartControlExceptionEventHandler ExceptionEvent
        {
            add
            {
                _exceptionEventHandler += value;
            }
            remove
            {
                if (null != _exceptionEventHandler)
                {
                    _exceptionEventHandler -= value;
                }
            }
        }

        private EventHandler _resetClearDataTimeEventHandler;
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

        private PlotViewModel _model;

        private bool isLoad = false;


        #endregion

        #region Dependency Property


        public static readonly DependencyProperty ConfigFileDataProperty = DependencyProperty.Register(
            "ConfigFileData", typeof(byte[]), typeof(ScopeChart), new PropertyMetadata(default(byte[])));

        public static readonly DependencyProperty ChannelSelectionParamSourceProperty = DependencyProperty.Register(
            "ChannelSelectionParamSource", typeof(object), typeof(ScopeChart),  new PropertyMetadata(default(dynamic)));

        public static readonly DependencyProperty ScopeTriggerSourceProperty = DependencyProperty.Register(
            "ScopeTriggerSource", typeof(ScopeRefTrigger), typeof(ScopeChart), new PropertyMetadata(default(ScopeRefTrigger)));

        public static readonly DependencyProperty FigurePointSourceProperty = DependencyProperty.Register(
            "FigurePointSource", typeof(ScopeData), typeof(ScopeChart),new PropertyMetadata( default(ScopeData),new PropertyChangedCallback((d, e) =>
            {
                if (e.NewValue!=null)
                {
                    var chart = (ScopeChart)d;
                    chart.InitChartData();
                }
                
            })));

        public static readonly DependencyProperty IsSamplingInProgressProperty = DependencyProperty.Register(
            "IsSamplingInProgress", typeof(bool), typeof(ScopeChart), new PropertyMetadata(default(bool)));

        /// <summary>
        ///  語言
        /// </summary>
        public static readonly DependencyProperty CultureNameProperty =
            DependencyProperty.Register("CultureName", typeof(string), typeof(ScopeChart),
                new PropertyMetadata(default(string)));

        public static readonly DependencyProperty IsContinuousScopeProperty = DependencyProperty.Register(
            "IsContinuousScope", typeof(bool), typeof(ScopeChart), new PropertyMetadata(default(bool)));

        //DT18M
        public static readonly DependencyProperty DT18MScopeDataListProperty = DependencyProperty.Register(
            "DT18MScopeDataList", typeof(List<KeyValuePair<decimal, ScopeData>>), typeof(ScopeChart),  default(PropertyMetadata));

        public static readonly DependencyProperty DT18MChannelSelectionsProperty = DependencyProperty.Register(
            "DT18MChannelSelections",  typeof(List<ChannelSelectionReadModel>), typeof(ScopeChart),   new PropertyMetadata());

        public static readonly DependencyProperty DT18MScopeTriggerProperty = DependencyProperty.Register(
            "DT18MScopeTrigger", typeof(ScopeRefTrigger), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MFigureConfigProperty = DependencyProperty.Register(
            "DT18MFigureConfig", typeof(KeyValuePair<decimal, ScopeData>), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MContinuousFigureConfigProperty = DependencyProperty.Register(
            "DT18MContinuousFigureConfig", typeof((bool isContinuous, decimal continuousStepNum , Dictionary<decimal, ScopeData> continuousFigure)), typeof(ScopeChart), default(PropertyMetadata));

        public static readonly DependencyProperty DT18MTriggerModeProperty = DependencyProperty.Register(
            "DT18MTriggerMode", typeof(TriggerModeType), typeof(ScopeChart), new PropertyMetadata(default(TriggerModeType)));

        public static readonly DependencyProperty IsContinuousSamplingInProgressProperty = DependencyProperty.Register(
            "IsContinuousSamplingInProgress", typeof(bool), typeof(ScopeChart), default(PropertyMetadata));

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


        public static readonly DependencyProperty DeviceTypeProperty = DependencyProperty.Register(
            "DeviceType", typeof(DeviceType), typeof(ScopeChart), new PropertyMetadata(DeviceType.DT18M));

        
        public static readonly DependencyProperty FigurePointSourceForCSProperty = DependencyProperty.Register(
            "FigurePointSourceForCS", typeof(ScopeData), typeof(ScopeChart), new PropertyMetadata(default(ScopeData)));

        #endregion

        #region Popup Property
        private bool isZoomAndPanPopupOpen = false;

        private bool isFFTSettingPopupOpen = false;

        private bool isDisplayModeSwitchPopupOpen = false;

        private bool isGridLinesPopupOpen = false;

        private bool isHelpPopupOpen = false;
        private bool isSmoothPopupOpen= false;

        #endregion

        #region ICommand

        private ICommand SamplingStartCommand;
        private ICommand SamplingStopCommand;
        private ICommand UploadScopeDataCommand;
        private ICommand ContinuousScopeDataCommand;


        #endregion

        public ScopeChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按设备类型创建一次PlotViewModel, 把FigurePointSource的采样值画到ChartPlotView
        /// </summary>
        private void InitChartData()
        {
            if (_model == null)
            {
                var deviceType = (DeviceType)GetValue(DeviceTypeProperty);
                _model = deviceType switch
                {
                    DeviceType.DT18E => new DT18EPlotViewModel(),
                    DeviceType.DT18M => new DT18MPlotViewModel(),
                    _ => throw new NotSupportedException(deviceType.ToString())
                };
                _model.Init(deviceType.ToString(), string.Empty);
                ChartPlotView.Model = _model.ChartPlotModel;
            }

            var scopeData = (ScopeData)GetValue(FigurePointSourceProperty);
            _model.InitFigureData(Array.ConvertAll(scopeData.Datas, value => (double)value));
        }
    }
}
