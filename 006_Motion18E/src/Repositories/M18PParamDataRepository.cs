using LogView.Logger;
using Motion18E.Repositories.IRepository;

namespace Motion18E.Repositories
{
    internal class M18PParamDataRepository : IM18PParamDataRepository
    {
        private static readonly ICommonLogger _logger;
        private const string baseParamVersion = "02.03";
    }
}
