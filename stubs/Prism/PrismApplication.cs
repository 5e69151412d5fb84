// Stand-in for Prism's application base with its container (Prism.Wpf), which no registry serves
// here: the container builds a class through its public constructor with the most parameters,
// resolving each parameter the same way; IContainerProvider resolves to the container itself.
using Prism.Ioc;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism")]

namespace Prism
{
    public abstract class PrismApplication : Application
    {
        protected IContainerProvider Container { get; } = new ConstructorContainer();

        protected abstract Window CreateShell();

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow = CreateShell();
            MainWindow.Show();
        }

        private class ConstructorContainer : IContainerProvider
        {
            public T Resolve<T>() => (T)Resolve(typeof(T));

            private object Resolve(Type type)
            {
                if (type == typeof(IContainerProvider))
                    return this;
                var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
                return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            }
        }
    }
}
