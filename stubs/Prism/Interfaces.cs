// Stand-ins for Prism's container, event, region and dialog interfaces (Prism.Core, Prism.Wpf),
// which no registry serves here. Only the members the suite calls are declared.
namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }
}

namespace Prism.Events
{
    public interface IEventAggregator
    {
    }
}

namespace Prism.Regions
{
    public interface IRegionManager
    {
    }

    public interface INavigationAware
    {
    }
}

namespace Prism.Services.Dialogs
{
    public interface IDialogService
    {
    }

    public interface IDialogAware
    {
        string Title { get; }

        event Action<IDialogResult> RequestClose;

        bool CanCloseDialog();

        void OnDialogOpened(IDialogParameters parameters);

        void OnDialogClosed();
    }

    public interface IDialogResult
    {
        ButtonResult Result { get; }

        IDialogParameters Parameters { get; }
    }
}
