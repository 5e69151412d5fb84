/*
 * Registers the module's services, dialogs and pages with the Prism container when the host loads
 * it, and OnInitialized adds nothing afterwards. The two parameter repositories are singletons,
 * and each resolve builds a new device operator. Four dialogs are registered as view and
 * view-model pairs. The two page view models are built by factories that give them the shared
 * repository, and those view model types are then bound to their views for navigation.
 */
using Motion18E.Dialog;
using Motion18E.Repositories;
using Motion18E.Repositories.IRepository;
using Motion18E.Services;
using Motion18E.ViewModels;
using Motion18E.Views;
using Prism.Ioc;
using Prism.Modularity;

namespace Motion18E
{
    /// <summary>
    /// The module the host shell loads: one repository each on its default database file, the device operators,
    /// the dialogs and the views for navigation, whose view models get their repository from the container
    /// </summary>
    public class Motion18EModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // The lambda runs once, and every later resolve of the interface gets that same
            // instance, including the resolve in the view model factory below.
            containerRegistry.RegisterSingleton<IM18EParamDataRepository>(() => new M18EParamDataRepository());
            containerRegistry.RegisterSingleton<IM18PParamDataRepository>(() => new M18PParamDataRepository());
            // Transient registration: each resolve builds a new operator.
            containerRegistry.Register<M18EDeviceOperator>();
            containerRegistry.Register<M18PDeviceOperator>();
            containerRegistry.RegisterDialog<NewProjectDialogViewOf18E, NewProjectDialogViewModelOf18E>();
            containerRegistry.RegisterDialog<NewProjectDialogViewOf18P, NewProjectDialogViewModelOf18P>();
            containerRegistry.RegisterDialog<ConnectInfoDialogView, ConnectInfoDialogViewModel>();
            containerRegistry.RegisterDialog<ConnectModeSelectDialogView, ConnectModeSelectDialogViewModel>();
            // The factory casts the resolved interface to the concrete class the field requires,
            // so binding the interface to any other implementation would make this resolve throw
            // InvalidCastException.
            containerRegistry.Register<View18EViewModel>(container => new View18EViewModel { dataRepository = (M18EParamDataRepository)container.Resolve<IM18EParamDataRepository>() });
            containerRegistry.Register<View18PViewModel>(container => new View18PViewModel { dataRepository = (M18PParamDataRepository)container.Resolve<IM18PParamDataRepository>() });
            containerRegistry.RegisterForNavigation<View18E, View18EViewModel>();
            containerRegistry.RegisterForNavigation<View18P, View18PViewModel>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
