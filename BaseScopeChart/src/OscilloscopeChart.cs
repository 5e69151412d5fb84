/*
 * Abstract chart layer over the base control that adds two toolbar toggles, one grouping Y axes by
 * unit and one opening a help popup, and declares sample-interval and axes/series update hooks for
 * derived charts. The constructor builds both toggles in code and binds their checked state, icon,
 * enable state and visibility to properties by name; these paths resolve against the elements'
 * data context. Turning YAxesGroupByUnit on moves series onto the first Y axis seen for each unit
 * and hides the other axes of that unit, recording the original keys in groupedSeriesYAxisKeys.
 * Turning it off restores those keys from the map. Grouping changes the plot model under the same
 * lock the base Initialize uses.
 */
using BaseScopeChart.Extensions;
using BaseScopeChart.Model;
using BaseScopeChart.ValueConverters;
using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Numerics;
using System.Reflection.Emit;
using System.Runtime.Intrinsics.Arm;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Timer = System.Timers.Timer;

namespace BaseScopeChart
{
    /// <summary>
    /// 示波器
    /// </summary>
    public abstract class OscilloscopeChart : BaseScopeChartNew
    {
        #region 属性字段
        #region 轴字段
        /// <summary>
        /// 轴数据_数组
        /// </summary>
        private OxyPlot.Axes.Axis[] axesDataArray;


        /// <summary>
        /// trace数据_数组
        /// </summary>
        private OxyPlot.Series.Series[] traceDataArray;


        /// <summary>
        /// 时间单位
        /// </summary>
        private TimeUnit timeUnit;


        /// <summary>
        /// 时间单位文本
        /// </summary>
        private string timeUnitString = TimeUnit.Auto.ToString();


        /// <summary>
        /// FTT设置面板是否开启
        /// </summary>
        private bool isFFTSettingPopupOpen = false;


        /// <summary>
        /// FFT起始点
        /// </summary>
        private short fftStartPoint = 0;


        /// <summary>
        /// FFT 点数
        /// </summary>
        private short fftPointCount = 0;


        /// <summary>
        /// FFT 显示类型
        /// </summary>
        private FFTDisplayMode fftDisplayMode = FFTDisplayMode.DBPK_PK;


        /// <summary>
        /// FFT点数列
        /// </summary>
        private ObservableCollection<short> fftPointCountCol;


        /// <summary>
        /// FFT设置面板能见性
        /// </summary>
        private Visibility fftSettingVisibility = Visibility.Collapsed;


        /// <summary>
        /// 显示模式切换面板是否开启
        /// </summary>
        private bool isDisplayModeSwitchPopupOpen = false;

        /// <summary>
        /// 当前示波器显示模式
        /// </summary>
        private int currentDisplayMode = 0;


        /// <summary>
        /// 显示模式切换按钮可用性
        /// </summary>
        private bool displayModeSwitchBtnEnable = false;


        /// <summary>
        /// 显示模式切换按钮可见性
        /// </summary>
        private Visibility displayModeSwitchVisibility = Visibility.Collapsed;


        /// <summary>
        /// Y轴分组按钮可用性
        /// </summary>
        private bool yAxisGroupedBtnEnable = true;


        /// <summary>
        /// Y轴是否按单位分组
        /// </summary>
        private bool yAxesGroupByUnit = false;


        /// <summary>
        /// Y轴分组按钮可见性
        /// </summary>
        private Visibility yAxisGroupedBtnVisibility = Visibility.Visible;


        /// <summary>
        /// 辅助面板是否开启
        /// </summary>
        private bool isHelpPopupOpen = false;


        /// <summary>
        /// 辅助按钮可见性
        /// </summary>
        private Visibility helpBtnVisibility = Visibility.Visible;


        /// <summary>
        /// 日志组件
        /// </summary>
        private static readonly ICommonLogger _logger = new BaseScopeChart.Logging.DefaultLogger();


        /// <summary>
        /// 初始化是否完成
        /// </summary>
        private bool csInitializationCompleted;

        private DelegateCommand<RoutedEventArgs> routedEventCommand;

        #endregion


        #region 合并相关字段
        /// <summary>
        /// 是否为合并状态
        /// </summary>
        private bool isMerged = false;


        /// <summary>
        /// trace高度增加命令
        /// </summary>
        private ICommand increaseTraceHeightCommand;


        /// <summary>
        /// 折叠trace命令
        /// </summary>
        private ICommand collapseTraceCommand;


        /// <summary>
        /// 打开合并面板命令
        /// </summary>
        private ICommand openMergePopupCommand;


        /// <summary>
        /// 合并trace数列
        /// </summary>
        private ObservableCollection<MergeSeriesDto> seriesMergeList;


        /// <summary>
        /// 合并y轴数列
        /// </summary>
        private ObservableCollection<MergeAxisDto> axisMergeList;


        /// <summary>
        /// 合并面板是否打开
        /// </summary>
        private bool isMergePopupOpen = false;


        /// <summary>
        /// 合并面板可见性
        /// </summary>
        private Visibility mergePopupBoxVisibility = Visibility.Collapsed;


        /// <summary>
        /// 合并面板可用性
        /// </summary>
        private bool mergePopupBoxIsEnable = false;
        #endregion


        #region 连续扫描相关
        /// <summary>
        /// 是否为连续扫描状态
        /// </summary>
        protected bool isContinuousScope;

        private object dataListOperationLock = new object();


        /// <summary>
        /// data流更新定时器，秒
        /// </summary>
        protected Timer DataUpdateTimer;

        /// <summary>
        /// 示波器data流起始时间
        /// </summary>
        private DateTime continuousScopeStartTime;


        /// <summary>
        /// 连续扫描状态下绘制的上一个数据时间
        /// </summary>
        private DateTime continuousScopeNextDataTime;


        /// <summary>
        /// 绘制区间，毫秒
        /// </summary>
        private TimeSpan maxTimeSpanOfData = TimeSpan.FromSeconds(20);


        /// <summary>
        /// 相邻数据点之间的时间间隔,单位分钟
        /// </summary>
        private double sampleRateOfContinuousScope;
        #endregion
        #endregion


        /// <summary>
        /// 使用流波器绘图时需要开放事件，通知上层使用
        /// </summary>
        public event EventHandler? SampleTimeChanged;




        /// <summary>
        /// 设备上一次接收数据采样起始时间
        /// </summary>
        private double beforeStartTime = 0.0;


        /// <summary>
        /// 每一个点对应的trace数据
        /// </summary>
        private ObservableCollection<List<double>> allYValsPerSample;


        /// <summary>
        /// 按单位分组时移到同单位第一条Y轴上的曲线及其原Y轴的键
        /// </summary>
        private readonly Dictionary<XYAxisSeries, string> groupedSeriesYAxisKeys = new();


        /// <summary>
        /// 在工具栏上加Y轴分组按钮和辅助面板
        /// </summary>
        protected OscilloscopeChart()
        {
            // Toggles are appended to ChartToolBar in call order, so the group button comes before
            // the help button and the popup is added last.
            var yAxesGroupBtn = toolBarToggle(nameof(YAxesGroupByUnit), new YAxesGroupImageConverter(), "Group Y axes by unit");
            // Paths come from nameof, so renaming these properties keeps the bindings in step.
            yAxesGroupBtn.SetBinding(IsEnabledProperty, nameof(YAxisGroupedBtnEnable));
            yAxesGroupBtn.SetBinding(VisibilityProperty, nameof(YAxisGroupedBtnVisibility));
            var helpBtn = toolBarToggle(nameof(IsHelpPopupOpen), new HelpImageConverter(), "Help");
            helpBtn.SetBinding(VisibilityProperty, nameof(HelpBtnVisibility));
            // PlacementTarget anchors the popup to the help button, and StaysOpen = false closes
            // it when the user clicks elsewhere.
            var helpPopup = new Popup
            {
                PlacementTarget = helpBtn,
                StaysOpen = false,
                Child = new TextBlock
                {
                    Background = Brushes.White,
                    Padding = new Thickness(6),
                    Text = "Left drag: zoom a rectangle or pan, as chosen under Drag zoom\n"
                         + "Wheel: zoom all axes at the pointer; Ctrl+wheel: zoom finely\n"
                         + "Hover: the nearest point of a curve; Shift while entering: data points only\n"
                         + "Drag the cursor line to move it"
                }
            };
            // The popup and the help toggle's IsChecked bind the same property, so they share one
            // open state.
            helpPopup.SetBinding(Popup.IsOpenProperty, nameof(IsHelpPopupOpen));
            ChartToolBar.Children.Add(helpPopup);
        }

        /// <summary>
        /// The value is stored and notified before regrouping, because groupYAxesByUnit reads the
        /// field. Setting true again leaves things as they are: moved series already point at the
        /// first axis of their unit and are skipped.
        /// </summary>
        public bool YAxesGroupByUnit { get => yAxesGroupByUnit; set { SetProperty(ref yAxesGroupByUnit, value); groupYAxesByUnit(); } }
        public bool YAxisGroupedBtnEnable => yAxisGroupedBtnEnable;
        public Visibility YAxisGroupedBtnVisibility => yAxisGroupedBtnVisibility;
        public bool IsHelpPopupOpen { get => isHelpPopupOpen; set => SetProperty(ref isHelpPopupOpen, value); }
        public Visibility HelpBtnVisibility => helpBtnVisibility;

        /// <summary>
        /// 工具栏上的开关按钮: 选中状态绑定到属性, 图片经转换器取自该属性
        /// </summary>
        private ToggleButton toolBarToggle(string propertyName, IValueConverter imageConverter, string text)
        {
            // The icon binds to the same property through the converter, so it follows the toggle
            // state.
            var image = new Image();
            image.SetBinding(Image.SourceProperty, new Binding(propertyName) { Converter = imageConverter });
            var toggle = new ToggleButton { Content = new StackPanel { Orientation = Orientation.Horizontal, Children = { image, new TextBlock { Text = text } } } };
            // IsChecked binds two-way by default, so clicking writes the property; for the group
            // button, that runs the regrouping.
            toggle.SetBinding(ToggleButton.IsCheckedProperty, propertyName);
            ChartToolBar.Children.Add(toggle);
            return toggle;
        }

        /// <summary>
        /// 分组时单位相同的Y轴上的曲线画到该单位的第一条Y轴上, 其余同单位的轴隐藏; 取消分组时复原
        /// </summary>
        private void groupYAxesByUnit()
        {
            // Takes the same lock as the base Initialize, so regrouping and rebuilding never
            // change the axis and series lists at once.
            lock (scopePlotModelAxeslock)
            {
                if (yAxesGroupByUnit)
                {
                    // Maps each unit to the first Y axis reached through the series order, not the
                    // axis order.
                    var firstAxisOfUnit = new Dictionary<string, OxyPlot.Axes.Axis>();
                    foreach (var series in ChartPlotModel.Series.OfType<XYAxisSeries>())
                    {
                        // A series whose key matches no axis is left unchanged.
                        var axis = ChartPlotModel.Axes.FirstOrDefault(a => a.Key == series.YAxisKey);
                        // Worked example: series A on axis V1 and B on V2 (both unit V), C on A1
                        // (unit A). A registers V1 and continues; for B, TryAdd fails and V1
                        // differs from V2, so B moves to V1. C registers A1. Axes without a unit
                        // never group, and further series on an already-first axis pass the last
                        // test.
                        if (axis == null || string.IsNullOrEmpty(axis.Unit) || firstAxisOfUnit.TryAdd(axis.Unit, axis) || firstAxisOfUnit[axis.Unit] == axis)
                            continue;
                        // The original key is saved before it is overwritten so ungrouping can
                        // restore it. Every series on a hidden axis is moved, because each one
                        // meets the same test.
                        groupedSeriesYAxisKeys[series] = series.YAxisKey;
                        series.YAxisKey = firstAxisOfUnit[axis.Unit].Key;
                        // The axis is hidden rather than removed, so restoring only needs to make
                        // it visible again.
                        axis.IsAxisVisible = false;
                    }
                }
                else
                {
                    // Each entry pairs a moved series with the Y-axis key it had before grouping.
                    foreach (var (series, key) in groupedSeriesYAxisKeys)
                    {
                        series.YAxisKey = key;
                        // The null-conditional skips keys that no longer match an axis in the
                        // model.
                        ChartPlotModel.Axes.FirstOrDefault(a => a.Key == key)?.IsAxisVisible = true;
                    }
                    // Cleared so the next grouping records keys afresh.
                    groupedSeriesYAxisKeys.Clear();
                }
            }
            // Passing true refreshes series data, since the moved series are now laid out against
            // different axes.
            ChartPlotModel.InvalidatePlot(true);
        }


        /// <summary>
        /// 得到每个X轴点的间隔
        /// </summary>
        protected abstract double GetSampleRateInSeconds();

        /// <summary>
        /// Derived charts implement the update; both arrays are optional and default to null.
        /// </summary>
        protected abstract void UpdateAxesAndSeries(OxyPlot.Axes.Axis[] axes = null, OxyPlot.Series.Series[] series = null);
    }
}
