// Stand-in for the host shell (ProjectManager), which we cannot have here: the contracts a device
// module implements and derives from so that the shell can create and drive it.
namespace ProjectManager
{
    public interface IDeviceOperator
    {
    }
}

namespace ProjectManager.Models
{
    public abstract class DeviceConfigBase
    {
    }

    public abstract class DeviceInfoBase
    {
    }
}
