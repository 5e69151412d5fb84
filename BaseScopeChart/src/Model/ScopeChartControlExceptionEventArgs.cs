/*
 * Event data carrying an exception and its message text for the chart control.
 */
using System;

namespace BaseScopeChart.Model
{
    public class ScopeChartControlExceptionEventArgs : EventArgs
    {
        private string exceptionMessage;
        private Exception exception;
    }
}
