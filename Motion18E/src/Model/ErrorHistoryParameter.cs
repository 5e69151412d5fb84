/*
 * Bindable error history row of fault code, code, value and long label.
 */
using LogView.Logger;
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ErrorHistoryParameter : BindableBase
    {
        private string faultCode;
        private string code;
        private string _value;
        private string longLabel;
    }
}
