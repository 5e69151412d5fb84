/*
 * Device identity: name, reference, serial number, firmware version and its display text, plus a
 * public Guid field. It declares PropertyChanged itself rather than deriving from BindableBase.
 */
using Prism.Mvvm;
using System;
using System.ComponentModel;

namespace Motion18E.Model._18E
{
    public class BaseDeviceInfo : INotifyPropertyChanged
    {
        private string deviceName;
        private string deviceReference;
        private string serialNumber;
        private string firmwareVersion;
        public Guid Guid;
        public event PropertyChangedEventHandler PropertyChanged;

        private string firmVersionDisplay;

    }
}
