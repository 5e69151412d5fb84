/*
 * Defines the chart mode, device type, annotation mode and time unit enums. It also defines a
 * linear axis whose major gridlines can be toggled and bound through INotifyPropertyChanged.
 */
using LogView.Logger;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.ComponentModel;

namespace ScopeChartControl.Model
{
    public enum ChartTypeMode
    {
        None,
        WaveformComparison,
    }

    public enum DeviceType
    {
        Unknown,
        DT18E,
        DT18M,
        DT18,
        DT16,
        DT16E,
    }

    public enum AnnotationMode
    {
        None,
        Single,
        Double
    }

    public enum TimeUnit
    {
        Seconds,
        Milliseconds,
        Microseconds,
    }

    public class AxisToDisplay : LinearAxis, INotifyPropertyChanged
    {
        private bool _showMajorGridLines;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 显示或隐藏这条轴的主网格线
        /// </summary>
        public bool ShowMajorGridLines
        {
            get { return _showMajorGridLines; }
            set
            {
                _showMajorGridLines = value;
                // Maps true to solid gridlines and false to none. The plot is redrawn with
                // InvalidatePlot(false), without updating data, but only once the axis belongs to
                // a plot. PropertyChanged is raised even when the value is unchanged.
                MajorGridlineStyle = value ? LineStyle.Solid : LineStyle.None;
                PlotModel?.InvalidatePlot(false);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShowMajorGridLines)));
            }
        }
    }
}
