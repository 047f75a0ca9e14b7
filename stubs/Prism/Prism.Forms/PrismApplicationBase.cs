// Stand-in for Prism's application base (Prism.Forms; package not served here): builds the
// container, registers the app's types, then hands over to OnInitialized.
using System;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>Lets the platform (here: the phone stand-in) add its own registrations.</summary>
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplicationBase : Application
    {
        readonly Container _container = new Container();

        /// <summary>
        /// Registers the app itself, INavigationService and IPageDialogService, then the app's
        /// RegisterTypes, then the initializer's (so the platform has the last word), builds the
        /// container and calls OnInitialized.
        /// </summary>
        protected PrismApplicationBase(IPlatformInitializer initializer)
        {
            _container.RegisterInstance(typeof(Application), this);
            _container.RegisterInstance(GetType(), this);
            // Resolved from the container, the navigation service belongs to no page: it works
            // from whatever page is on top when it is called.
            _container.RegisterFactory(typeof(INavigationService), _ => new PageNavigationService(this, null));
            _container.RegisterInstance(typeof(IPageDialogService), new PageDialogService(this));
            RegisterTypes(_container);
            initializer?.RegisterTypes(_container);
            _container.Build();
            NavigationService = new PageNavigationService(this, null);
            OnInitialized();
        }

        public IContainerProvider Container => _container;

        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        internal Type GetPageType(string name) => _container.GetPageType(name);

        internal Page CreatePage(Type pageType) => (Page)_container.Resolve(pageType);

        /// <summary>
        /// The view model for a view (null when there is none), built with the view's own navigation
        /// service when the view is a page.
        /// </summary>
        internal object CreateViewModel(Element view)
        {
            Type viewType = view.GetType();
            Type viewModelType = _container.GetRegisteredViewModelType(viewType)
                ?? ViewModelLocator.GetConventionViewModelType(viewType);
            if (viewModelType == null)
            {
                return null;
            }
            var navigationService = new PageNavigationService(this, view as Page);
            return _container.Resolve(viewModelType, new PageServiceProvider(_container.Provider, navigationService));
        }

        class PageServiceProvider : IServiceProvider
        {
            readonly IServiceProvider _services;
            readonly INavigationService _navigationService;

            public PageServiceProvider(IServiceProvider services, INavigationService navigationService)
            {
                _services = services;
                _navigationService = navigationService;
            }

            public object GetService(Type serviceType) =>
                serviceType == typeof(INavigationService) ? _navigationService : _services.GetService(serviceType);
        }
    }
}
