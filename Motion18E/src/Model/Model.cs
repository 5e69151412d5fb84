/*
 * Class that holds only a static read-only common logger field.
 */
using LogView.Logger;
using Motion18E.Model;
using Motion18E.Repositories.IRepository;
using Prism.Mvvm;

namespace Motion18E.Model
{
    public class Model
    {
        private static readonly ICommonLogger _logger;
    }
}
