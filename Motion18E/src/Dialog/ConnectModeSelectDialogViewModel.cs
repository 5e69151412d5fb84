/*
 * Prism dialog view model for choosing a connection mode. It reads no parameters, shows an empty
 * title and accepts every close request.
 */
using Prism.Commands;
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

        public ConnectModeSelectDialogViewModel()
        {
            // Closes with OK and no parameters, and only after the dialog service has subscribed
            // to RequestClose.
            SubmitCommand = new DelegateCommand(() => _requestClose?.Invoke(new DialogResult(ButtonResult.OK)));
        }

        public string Title => string.Empty;

        public event Action<IDialogResult> RequestClose { add => _requestClose += value; remove => _requestClose -= value; }

        public bool CanCloseDialog() => true;

        public void OnDialogClosed() { }

        public void OnDialogOpened(IDialogParameters parameters) { }
    }
}
