/*
 * Adds to BaseDeviceInfo a string, a map of keys to UpgradeVersionParameter lists, and one pair of
 * that map's type.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace Motion18E.Model._18E
{
    public class DeviceInfo : BaseDeviceInfo
    {
        private string suffixFirmwareVersion;
        private KeyValuePair<string, List<UpgradeVersionParameter>> deviceFirmwareVersionSelectedItem;
        private Dictionary<string, List<UpgradeVersionParameter>> deviceFirmwareVersionList;
    }
}
