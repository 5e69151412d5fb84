/*
 * Bindable status flag of an error code, with its long label.
 */
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ErrorMemoryStatus : BindableBase
    {
        private string code;
        private bool status;
        private string longLabel;
    }
}
