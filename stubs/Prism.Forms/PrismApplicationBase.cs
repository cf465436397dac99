// Stands in for Prism (Prism.Forms): the application base. Its constructor does the whole start-up, as Prism 8 does.
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using XamlNavigation = Prism.Navigation.Xaml.Navigation;

namespace Prism
{
    public abstract class PrismApplicationBase : Application
    {
        /// <summary>
        /// Sets up the container (ContainerLocator), registers the navigation and dialog services, runs
        /// platformInitializer?.RegisterTypes, RegisterTypes and OnInitialized, all before the derived constructor's body.
        /// </summary>
        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            var container = CreateContainerExtension();
            ContainerLocator.SetContainerExtension(container);
            // A page's view model gets the navigation service that acts from that page.
            ViewModelLocationProvider.SetDefaultViewModelFactory((view, type) => view is Page page
                ? container.Resolve(type, (typeof(INavigationService), XamlNavigation.GetNavigationService(page)))
                : container.Resolve(type));

            container.RegisterInstance(typeof(IContainerProvider), container);
            container.Register(typeof(INavigationService), typeof(PageNavigationService));
            container.RegisterInstance(typeof(IPageDialogService), new PageDialogService());
            platformInitializer?.RegisterTypes(container);
            RegisterTypes(container);

            NavigationService = container.Resolve<INavigationService>();
            ModalPopped += (sender, e) => PageNavigationService.OnModalPopped(e.Modal);
            OnInitialized();
        }

        /// <summary>The application's own service: it navigates from the page shown.</summary>
        protected INavigationService NavigationService { get; set; }

        protected abstract IContainerExtension CreateContainerExtension();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
