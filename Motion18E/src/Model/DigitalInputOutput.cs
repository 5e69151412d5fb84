/*
 * Bindable digital input or output: name, force and mask status and option, terminal status and
 * bit, parameter name and displayed function.
 */
using LogView.Logger;
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class DigitalInputOutput : BindableBase
    {
        private string name;
        private bool forceStatus;
        private string forceStatusDisplay;
        private bool mskStatus;
        private string paramName;
        private int terminalStatus;
        private int terminalBit;
        private string functionDisp;
        private bool mskOption;
    }
}
