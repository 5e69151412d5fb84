using LogView.Logger;
using OxyPlot;
using OxyPlot.Series;
using ScopeChartControl.ValueConverters;
using System.Windows;

namespace ScopeChartControl.Model.DT18M
{
    public class DT18MChannelSelection : ViewModelBase
    {
        private DT18MChannelSelectionParam channelSelection;

        private bool _isSelect;

        private string _curveColor;

        public DT18MChannelSelectionParam ChannelSelection
        {
            get { return channelSelection; }
            set { channelSelection = value; }
        }

        public string CurveColor
        {
            get { return _curveColor; }
            set { _curveColor = value; }
        }
    }

    public class DT18MChannelSelectionParam : ChannelSelectionBase
    {
        private string address;
        private string name;
        private string dataType;
        private int? minValue;
        private long? maxValue;
        private string unit;
        private int? friction;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
    }
}
