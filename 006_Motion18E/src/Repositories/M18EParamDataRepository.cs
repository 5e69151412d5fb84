using LogView.Logger;
using Motion18E.Repositories.IRepository;

namespace Motion18E.Repositories
{
    internal class M18EParamDataRepository : IM18EParamDataRepository
    {
        private static readonly ICommonLogger _logger;

        private const string baseParamVersion = "02.21";
    }
}
