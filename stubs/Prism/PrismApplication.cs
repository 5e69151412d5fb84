// Stand-in for Prism's application base (Prism.Wpf), which no registry serves here: it shows the
// window CreateShell returns; Container is a StandInContainer.
using Prism.Ioc;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism")]

namespace Prism
{
    public abstract class PrismApplication : Application
    {
        protected IContainerProvider Container { get; } = new StandInContainer();

        protected abstract Window CreateShell();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow = CreateShell();
            MainWindow.Show();
        }
    }
}
