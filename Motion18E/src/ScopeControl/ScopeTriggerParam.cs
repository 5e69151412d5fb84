/*
 * Holds the view state of one selectable scope trigger: a selection flag and the trigger's code,
 * label, bit length and address as strings.
 */
using BaseScopeChart.Model;
using System;

namespace Motion18E.ScopeControl
{
    public class ScopeTriggerParam : ViewModelBase
    {
        private EventHandler selectionChanged;

        private bool _isSelect;

        private string _code;

        private string _longLabel;

        private string _bitLength;

        private string _logicalAddress;
    }
}
