// Stand-ins for Prism's module and registration contracts (Prism.Core, Prism.Wpf) and for a
// container behind them, which no registry serves here. Only the registrations the suite makes are
// declared.
using Prism.Ioc;
using System.Windows;

namespace Prism.Modularity
{
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to);

        IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod);

        IContainerRegistry RegisterSingleton(Type type, Func<object> factoryMethod);
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry Register<T>(this IContainerRegistry registry) => registry.Register(typeof(T), typeof(T));

        public static IContainerRegistry Register<T>(this IContainerRegistry registry, Func<IContainerProvider, object> factoryMethod)
            => registry.Register(typeof(T), factoryMethod);

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry, Func<object> factoryMethod)
            => registry.RegisterSingleton(typeof(T), factoryMethod);

        /// <summary>The view resolves with the view model the container resolves as its DataContext.</summary>
        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry) where TView : FrameworkElement, new()
            => registry.Register<TView>(container => new TView { DataContext = container.Resolve<TViewModel>() });

        public static void RegisterDialog<TView, TViewModel>(this IContainerRegistry registry) where TView : FrameworkElement, new()
            => registry.RegisterForNavigation<TView, TViewModel>();
    }

    /// <summary>
    /// A registered type resolves through its registration (a singleton's factory runs once); any other class
    /// is built through its public constructor with the most parameters, each parameter resolved the same way;
    /// IContainerProvider resolves to the container itself.
    /// </summary>
    public class StandInContainer : IContainerProvider, IContainerRegistry
    {
        private readonly Dictionary<Type, Func<IContainerProvider, object>> _registrations = new();

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public IContainerRegistry Register(Type from, Type to) => Register(from, _ => Construct(to));

        public IContainerRegistry Register(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            _registrations[type] = factoryMethod;
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type type, Func<object> factoryMethod)
        {
            var instance = new Lazy<object>(factoryMethod);
            return Register(type, _ => instance.Value);
        }

        private object Resolve(Type type)
        {
            if (type == typeof(IContainerProvider))
                return this;
            return _registrations.TryGetValue(type, out var factory) ? factory(this) : Construct(type);
        }

        private object Construct(Type type)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return constructor.Invoke(constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
