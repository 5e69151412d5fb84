using BaseScopeChart.Extensions;
using BaseScopeChart.Model;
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
using System.Windows.Input;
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
        private ObservableCollection<List<double>> escape_xIsSample_AllYVals;


        /// <summary>
        /// 得到每个X轴点的间隔
        /// </summary>
        protected abstract double GetSampleRateInSeconds();

        protected abstract void UpdateAxesAndSeries(OxyPlot.Axes.Axis[] axes = null, OxyPlot.Series.Series[] series = null);
    }
}
