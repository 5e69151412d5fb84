/*
 * Event arguments carrying a message and the exception behind it, both set at construction and
 * read-only afterwards.
 */
using System;

namespace ScopeChartControl.Model
{
    public class ScopeChartControlExceptionEventArgs : EventArgs
    {
        private string _message;
        private Exception _ex;

        /// <summary>
        /// Neither argument is checked, so either may be null.
        /// </summary>
        public ScopeChartControlExceptionEventArgs(string message, Exception ex)
        {
            _message = message;
            _ex = ex;
        }

        public string Message
        {
            get { return _message; }
        }

        public Exception Exception
        {
            get { return _ex; }
        }
    }
}
