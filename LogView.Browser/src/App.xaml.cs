using LogView.Browser.ViewModels.Windows;
using LogView.Browser.Views.Windows;
using Prism;
using System.Windows;

namespace LogView.Browser
{
    /// <summary>
    /// Shows the main window on the view model the container builds.
    /// </summary>
    public partial class App : PrismApplication
    {
        protected override Window CreateShell()
        {
            return new MainWindow { DataContext = Container.Resolve<MainWindowViewModel>() };
        }
    }
}
