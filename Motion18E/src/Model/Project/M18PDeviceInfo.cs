/*
 * 18P device info that extends DeviceInfoBase with device data and communication settings.
 */
using ProjectManager.Models;

namespace Motion18E.Model.Project
{
    public class M18PDeviceInfo : ProjectManager.Models.DeviceInfoBase
    {
        private M18PDeviceData data;
        private M18PDeviceCommunication communication;
    }
}
