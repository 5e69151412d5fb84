/*
 * Declares the same three firmware fields as the _18E DeviceInfo over BaseDeviceInfo, so a change
 * to one class does not reach the other.
 */
using Motion18E.Model._18E;
using System.Collections.Generic;

namespace Motion18E.Model._18P
{
    public class DeviceInfo : BaseDeviceInfo
    {
        private string suffixFirmwareVersion;

        private KeyValuePair<string, List<UpgradeVersionParameter>> deviceFirmwareVersionSelectedItem;

        private Dictionary<string, List<UpgradeVersionParameter>> deviceFirmwareVersionList;
    }
}
