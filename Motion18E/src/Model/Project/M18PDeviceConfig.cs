/*
 * 18P device config that adds a name, a reference and a firmware version to DeviceConfigBase.
 */
using ProjectManager.Models;

namespace Motion18E.Model.Project
{
    public class M18PDeviceConfig : DeviceConfigBase
    {
        private string name;
        private string reference;
        private string firmVersion;
    }
}
