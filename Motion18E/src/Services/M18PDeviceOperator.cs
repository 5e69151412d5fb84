/*
 * Device operator for the LXM18PCU01M2X drive reference. It keeps the Prism region manager and the
 * 18P parameter repository it is given, with a default firmware version, no-motor text, serial
 * port COM1 and Modbus address 248 as fixed settings.
 */
using LogView.Logger;
using Motion18E.Repositories.IRepository;
using Prism.Regions;
using ProjectManager;

namespace Motion18E.Services
{
    public class M18PDeviceOperator : IDeviceOperator
    {
        private readonly IRegionManager regionManager;
        private readonly IM18PParamDataRepository paramDataRep;
        private const string defFirmwareVersion = "V02.03";
        private const string driveReference = "LXM18PCU01M2X";
        private const string motorReference = "No Motor Selected";
        private const string serialPortName = "COM1";
        private const int modbusAddress = 248;

        public M18PDeviceOperator(IRegionManager regionManager, IM18PParamDataRepository paramDataRep)
        {
            this.regionManager = regionManager;
            this.paramDataRep = paramDataRep;
        }
    }
}
