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

#pragma warning disable CS0067 // 从不使用事件“AxisToDisplay.PropertyChanged”
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore CS0067 // 从不使用事件“AxisToDisplay.PropertyChanged”
    }
}
