// Stand-in for Prism's container abstraction (Prism.Ioc; package not served here). The registrations
// are handed to Microsoft.Extensions.DependencyInjection: a later registration of the same service
// replaces an earlier one, and concrete types nobody registered (pages, view models) are built with
// ActivatorUtilities.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        void Register(Type from, Type to);
        void RegisterSingleton(Type from, Type to);
        /// <summary>Makes the page reachable by navigation under the given key.</summary>
        void RegisterForNavigation(Type viewType, Type viewModelType, string name);
    }

    public interface IContainerProvider
    {
        /// <summary>Throws when the type is an interface or abstract class that nobody registered.</summary>
        object Resolve(Type type);
    }

    public static class ContainerRegistryExtensions
    {
        public static void Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.Register(typeof(TFrom), typeof(TTo));

        public static void RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        /// <summary>The key is the view's class name; the view model comes from the naming convention.</summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry registry) where TView : Page =>
            registry.RegisterForNavigation(typeof(TView), null, typeof(TView).Name);

        /// <summary>The key is the view's class name; the given view model wins over the convention.</summary>
        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry) where TView : Page =>
            registry.RegisterForNavigation(typeof(TView), typeof(TViewModel), typeof(TView).Name);
    }

    public static class ContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));
    }

    /// <summary>
    /// The app's container: collects registrations, then is built once (Build) and resolves from then on.
    /// </summary>
    internal class Container : IContainerRegistry, IContainerProvider
    {
        readonly IServiceCollection _services = new ServiceCollection();
        readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();
        readonly Dictionary<Type, Type> _viewModels = new Dictionary<Type, Type>();
        IServiceProvider _provider;

        public void Register(Type from, Type to) => Add(ServiceDescriptor.Transient(from, to));

        public void RegisterSingleton(Type from, Type to) => Add(ServiceDescriptor.Singleton(from, to));

        public void RegisterInstance(Type type, object instance) => Add(ServiceDescriptor.Singleton(type, instance));

        public void RegisterForNavigation(Type viewType, Type viewModelType, string name)
        {
            CheckNotBuilt();
            _pages[name] = viewType;
            if (viewModelType != null)
            {
                _viewModels[viewType] = viewModelType;
            }
        }

        internal void RegisterFactory(Type type, Func<IServiceProvider, object> factory) =>
            Add(ServiceDescriptor.Transient(type, factory));

        internal void Build() => _provider = _services.BuildServiceProvider();

        public object Resolve(Type type) => Resolve(type, _provider);

        /// <summary>
        /// Resolves through the given provider, so a page's view model can be handed that page's own
        /// navigation service while every other service comes from the container.
        /// </summary>
        internal object Resolve(Type type, IServiceProvider provider)
        {
            if (_provider == null)
            {
                throw new InvalidOperationException("The container is not built yet.");
            }
            object service = provider.GetService(type);
            if (service != null)
            {
                return service;
            }
            if (type.IsInterface || type.IsAbstract)
            {
                throw new InvalidOperationException($"No registration for {type.FullName}.");
            }
            return ActivatorUtilities.CreateInstance(provider, type);
        }

        internal IServiceProvider Provider => _provider;

        internal Type GetPageType(string name) => _pages.TryGetValue(name, out Type type) ? type : null;

        internal Type GetRegisteredViewModelType(Type viewType) =>
            _viewModels.TryGetValue(viewType, out Type type) ? type : null;

        void Add(ServiceDescriptor descriptor)
        {
            CheckNotBuilt();
            _services.Add(descriptor);
        }

        void CheckNotBuilt()
        {
            if (_provider != null)
            {
                throw new InvalidOperationException("Registrations are closed once the app has started.");
            }
        }
    }
}
