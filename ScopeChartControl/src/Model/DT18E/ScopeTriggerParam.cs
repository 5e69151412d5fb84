/*
 * Declares a trigger-parameter view model with private selection, code, label, bit-length and
 * address fields, and the DisplayMode enum of time, FFT and derivative views.
 */
using System;

namespace ScopeChartControl.Model.DT18E
{
    public class ScopeTriggerParam : ViewModelBase
    {
        private EventHandler IsSelectChanged;

        private bool _isSelect;
        private string _code;
        private string _longLabel;
        private string _bitLength;
        private string _logicalAddress;
    }
}

namespace ScopeChartControl.Model
{
    public enum DisplayMode
    {
        Time,
        FFT,
        Derivative,
    }
}
