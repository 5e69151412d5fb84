/*
 * Scope trigger choice: a selection flag plus code, long label, bit length and logical address.
 */
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class ScopeTriggerList : ViewModelBase
    {
        private bool _isSelect;
        private string _code;
        private string _longLabel;
        private string _bitLength;
        private string _logicalAddress;
    }
}
