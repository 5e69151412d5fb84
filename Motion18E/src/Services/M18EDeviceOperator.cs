/*
 * Device operator for the LXM18ENU01M2X drive reference. It keeps the Prism region manager and the
 * 18E parameter repository it is given, with a default firmware version, no-motor text, serial
 * port COM1 and Modbus address 248 as fixed settings.
 */
using LogView.Logger;
using Motion18E.Repositories.IRepository;
using Prism.Regions;
using ProjectManager;

namespace Motion18E.Services
{
    public class M18EDeviceOperator : IDeviceOperator
    {
        private readonly IRegionManager regionManager;
        private readonly IM18EParamDataRepository paramDataRep;
        private const string defFirmwareVersion = "V02.21";
        private const string driveReference = "LXM18ENU01M2X";
        private const string motorReference = "No Motor Selected";
        private const string serialPortName = "COM1";
        private const int modbusAddress = 248;

        public M18EDeviceOperator(IRegionManager regionManager, IM18EParamDataRepository paramDataRep)
        {
            this.regionManager = regionManager;
            this.paramDataRep = paramDataRep;
        }
    }
}
