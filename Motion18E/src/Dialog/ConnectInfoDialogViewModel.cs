/*
 * Prism dialog view model that shows the project's drive reference, firmware version and motor
 * reference beside the ones read from the device. OnDialogOpened copies six strings from the
 * dialog parameters into properties whose private setters raise change notifications for binding.
 * The dialog service subscribes to RequestClose, and the two commands call that subscription with
 * OK or Cancel and return no parameters.
 */
using LogView.Logger;
using Motion18E.Extensions;
using Motion18E.Model;
using Motion18E.Model._18E;
using Motion18E.Model._18P;
using Motion18E.Repositories.IRepository;
using Motion18E.Services;
using Prism.Commands;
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
        /// <summary>
        /// Backing delegate for RequestClose; it is null until the dialog service subscribes, so
        /// the commands use ?. and do nothing before then.
        /// </summary>
        private Action<IDialogResult> _requestClose;
        private string deviceDriveReference;
        private string deviceFirmwareVersion;
        private string deviceMotorReference;
        private string driveReference;
        private string firmwareVersion;
        private string motorReference;
        /// <summary>
        /// Starting visibilities: the cancel control is shown and both message areas are collapsed.
        /// </summary>
        private Visibility cancelVisibility = Visibility.Visible;
        private Visibility storeToDeviceMsg = Visibility.Collapsed;
        private Visibility loadFromDeviceMsg = Visibility.Collapsed;

        public ICommand SubmitCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public ConnectInfoDialogViewModel()
        {
            SubmitCommand = new DelegateCommand(() => _requestClose?.Invoke(new DialogResult(ButtonResult.OK)));
            CancelCommand = new DelegateCommand(() => _requestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));
        }

        /// <summary>
        /// An empty string, so the dialog window shows no title text.
        /// </summary>
        public string Title => string.Empty;
        public string DeviceDriveReference { get => deviceDriveReference; private set => SetProperty(ref deviceDriveReference, value); }
        public string DeviceFirmwareVersion { get => deviceFirmwareVersion; private set => SetProperty(ref deviceFirmwareVersion, value); }
        public string DeviceMotorReference { get => deviceMotorReference; private set => SetProperty(ref deviceMotorReference, value); }
        public string DriveReference { get => driveReference; private set => SetProperty(ref driveReference, value); }
        public string FirmwareVersion { get => firmwareVersion; private set => SetProperty(ref firmwareVersion, value); }
        public string MotorReference { get => motorReference; private set => SetProperty(ref motorReference, value); }

        /// <summary>
        /// Explicit accessors store subscribers in _requestClose, which lets the commands invoke
        /// them directly.
        /// </summary>
        public event Action<IDialogResult> RequestClose { add => _requestClose += value; remove => _requestClose -= value; }

        /// <summary>
        /// Every close request is accepted, including closing the window without either command.
        /// </summary>
        public bool CanCloseDialog() => true;

        public void OnDialogClosed() { }

        /// <summary>
        /// The parameters hold the project's and the device's references under the names of their fields
        /// </summary>
        public void OnDialogOpened(IDialogParameters parameters)
        {
            // Keys come from nameof on the fields, for example "driveReference" and
            // "deviceFirmwareVersion", so renaming a field changes the key the opener must supply.
            DriveReference = parameters.GetValue<string>(nameof(driveReference));
            FirmwareVersion = parameters.GetValue<string>(nameof(firmwareVersion));
            MotorReference = parameters.GetValue<string>(nameof(motorReference));
            DeviceDriveReference = parameters.GetValue<string>(nameof(deviceDriveReference));
            DeviceFirmwareVersion = parameters.GetValue<string>(nameof(deviceFirmwareVersion));
            DeviceMotorReference = parameters.GetValue<string>(nameof(deviceMotorReference));
        }
    }
}
