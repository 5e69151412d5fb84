/*
 * Bindable description of a code, with its description, cause, correctives and additional
 * information.
 */
using LogView.Logger;
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class CodeIllustration : BindableBase
    {
        private string code;
        private string description;
        private string cause;
        private string correctives;
        private string additionalInfo;
    }
}
