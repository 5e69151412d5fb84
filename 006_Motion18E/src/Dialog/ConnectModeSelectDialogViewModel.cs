using Prism.Mvvm;
using Prism.Services;
using Prism.Services.Dialogs;
using System;
using System.Windows.Input;

namespace Motion18E.Dialog
{
    public partial class ConnectModeSelectDialogViewModel : BindableBase, IDialogAware
    {
        private Action<IDialogResult> _requestClose;
        public ICommand SubmitCommand { get; private set; }
    }
}
