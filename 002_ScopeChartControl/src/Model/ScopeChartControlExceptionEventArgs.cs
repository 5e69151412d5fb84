using System;

namespace ScopeChartControl.Model
{
    public class ScopeChartControlExceptionEventArgs : EventArgs
    {
        private string _message;
        private Exception _ex;
    }
}
