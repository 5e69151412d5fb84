/*
 * 18E device info that extends DeviceInfoBase with connect status, device data and communication
 * settings.
 */
using ProjectManager.Models;

namespace Motion18E.Model.Project
{
    public class M18EDeviceInfo : ProjectManager.Models.DeviceInfoBase
    {
        private bool connectStatus;
        private M18EDeviceData data;
        private M18EDeviceCommunication communication;
    }
}
