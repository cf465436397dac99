// Stands in for Prism (Prism.Forms): the navigation service that belongs to a page.
using Prism.Common;
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Navigation.Xaml
{
    public static class Navigation
    {
        static readonly BindableProperty NavigationServiceProperty =
            BindableProperty.CreateAttached("NavigationService", typeof(INavigationService), typeof(Navigation), null);

        /// <summary>The service that navigates from page, the same one its view model gets; made on first use.</summary>
        public static INavigationService GetNavigationService(Page page)
        {
            var navigationService = (INavigationService)page.GetValue(NavigationServiceProperty);
            if (navigationService == null)
            {
                navigationService = ContainerLocator.Container.Resolve<INavigationService>();
                if (navigationService is IPageAware pageAware)
                    pageAware.Page = page;
                page.SetValue(NavigationServiceProperty, navigationService);
            }
            return navigationService;
        }
    }
}
