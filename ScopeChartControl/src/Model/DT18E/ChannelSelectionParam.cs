/*
 * Holds one channel's display settings: whether it is selected, and the color and label for its
 * curve. Each is a plain get/set property over a private field.
 */
using System;

namespace ScopeChartControl.Model.DT18E
{
    public class ChannelSelectionParam : ViewModelBase
    {
        private EventHandler IsSelectChanged;

        private bool _isSelect;
        private string _curveColor;
        private string _code;
        private string _longLabel;
        private string _bitLength;
        private string _logicalAddress;
        private string _fraction;

        /// <summary>
        /// 选中的通道才画曲线
        /// </summary>
        public bool IsSelect
        {
            get { return _isSelect; }
            set { _isSelect = value; }
        }

        /// <summary>
        /// Stored as a string, so its format is whatever the caller writes; nothing here parses or
        /// checks it.
        /// </summary>
        public string CurveColor
        {
            get { return _curveColor; }
            set { _curveColor = value; }
        }

        public string LongLabel
        {
            get { return _longLabel; }
            set { _longLabel = value; }
        }
    }
}
