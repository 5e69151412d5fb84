using LogView.Logger;
using Motion18E.Extensions;
using Motion18E.Model;
using Motion18E.Model._18E;
using Motion18E.Model._18P;
using Motion18E.Repositories.IRepository;
using Motion18E.Services;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services;
using Prism.Services.Dialogs;
using System;
using System.Windows;
using System.Windows.Input;

namespace Motion18E.Dialog
{
    public partial class ConnectInfoDialogViewModel : BindableBase, IDialogAware
    {
        private Action<IDialogResult> _requestClose;
        private string deviceDriveReference;
        private string deviceFirmwareVersion;
        private string deviceMotorReference;
        private string driveReference;
        private string firmwareVersion;
        private string motorReference;
        private Visibility cancelVisibility = Visibility.Visible;
        private Visibility storeToDeviceMsg = Visibility.Collapsed;
        private Visibility loadFromDeviceMsg = Visibility.Collapsed;

        public ICommand SubmitCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
    }
}
