/*
 * Defines two channel models for the DT18M scope. DT18MChannelSelection pairs a
 * DT18MChannelSelectionParam with a selection flag and a curve color for the view.
 * DT18MChannelSelectionParam copies a ChannelSelectionReadModel's address, name, data type, range,
 * unit and friction in its constructor, and exposes only name and unit as properties.
 */
using DT.SDK.Model;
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

        /// <summary>
        /// 选中的通道才画曲线
        /// </summary>
        public bool IsSelect
        {
            get { return _isSelect; }
            set { _isSelect = value; }
        }

        /// <summary>
        /// Set by the caller; this class neither creates nor checks the wrapped parameter.
        /// </summary>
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
        /// <summary>
        /// minValue is int? while maxValue is long?, and both keep any null from the read model.
        /// </summary>
        private int? minValue;
        private long? maxValue;
        private string unit;
        private int? friction;

        /// <summary>
        /// Values are copied once, so later changes to the read model's properties are not seen
        /// here; a null channel throws before any field is set.
        /// </summary>
        public DT18MChannelSelectionParam(ChannelSelectionReadModel channel)
        {
            address = channel.Address;
            name = channel.Name;
            dataType = channel.DataType;
            minValue = channel.MinValue;
            maxValue = channel.MaxValue;
            unit = channel.Unit;
            friction = channel.Friction;
        }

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
