using LogView.Logger;

namespace Motion18E.Repositories
{
    public class BaseDataMethodLibrary
    {
        private static readonly ICommonLogger _logger;
    }
}
