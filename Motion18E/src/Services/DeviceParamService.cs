/*
 * Keeps a readonly reference to the 18E parameter repository, which can only be assigned during
 * construction.
 */
using LogView.Logger;
using Motion18E.Repositories.IRepository;
using System.Runtime.InteropServices.ComTypes;
using Motion18E.Model._18E;

namespace Motion18E.Services
{
    public class DeviceParamService
    {
        private readonly IM18EParamDataRepository paramDataRep;
    }
}
