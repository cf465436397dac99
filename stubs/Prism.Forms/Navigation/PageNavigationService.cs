// Stands in for Prism (Prism.Forms): the page navigation service. It builds pages from the URI's segments, runs the
// lifecycle calls in Prism's order and never throws: a failure is returned and written to Console.Error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService, IPageAware
    {
        // Pages this service pops itself; the system-back handlers leave them alone.
        static readonly HashSet<Page> _poppingPages = new HashSet<Page>();

        readonly IContainerProvider _container;

        public PageNavigationService(IContainerProvider container)
        {
            _container = container;
        }

        /// <summary>The page this service navigates from; null for the application's own service (then: the page shown).</summary>
        public Page Page { get; set; }

        public Task<INavigationResult> NavigateAsync(string name)
        {
            return NavigateAsync(name, null);
        }

        /// <summary>
        /// "/A/B" replaces the main page; "A/B" goes on from this service's page: a flyout page (or its Flyout) gets A as
        /// its Detail, a navigation page or a page inside one gets A pushed, any other page shows A modally. Each segment
        /// after a flyout page or a navigation page goes inside it. Every page made gets Initialize, InitializeAsync and then,
        /// once all are in place, OnNavigatedTo with the same parameters; the page left gets OnNavigatedFrom, pages removed Destroy.
        /// </summary>
        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var segments = new Queue<string>(name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
                if (segments.Count == 0)
                    throw new ArgumentException("The URI names no page.", nameof(name));

                var leftPage = PageUtilities.GetCurrentPage();
                var from = name.StartsWith("/") ? null : Page ?? leftPage;
                if (from?.Parent is FlyoutPage flyoutPage && flyoutPage.Flyout == from)
                    from = flyoutPage;

                var created = new List<Page>();
                var removed = new List<Page>();
                await NavigateFromAsync(from, segments, parameters, created, removed);

                if (leftPage != null)
                    PageUtilities.OnNavigatedFrom(leftPage, parameters);
                foreach (var page in created)
                    PageUtilities.OnNavigatedTo(page, parameters);
                foreach (var page in removed)
                    PageUtilities.DestroyPage(page);
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return Failed(name, ex);
            }
        }

        public Task<INavigationResult> GoBackAsync()
        {
            return GoBackAsync(null);
        }

        /// <summary>Pops the top page of this page's navigation page, else the modal page holding it; the page revealed gets OnNavigatedTo(parameters).</summary>
        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var page = PageUtilities.GetLeafPage(Page) ?? PageUtilities.GetCurrentPage()
                    ?? throw new InvalidOperationException("There is no page to go back from.");

                Page removedPage;
                if (page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
                {
                    removedPage = navigationPage.CurrentPage;
                    await PopAsync(removedPage, () => navigationPage.PopAsync());
                }
                else
                {
                    var mainPage = Application.Current?.MainPage;
                    var modalStack = mainPage?.Navigation.ModalStack;
                    if (modalStack == null || !modalStack.Contains(PageUtilities.GetRootPage(page)))
                        throw new InvalidOperationException($"{page.GetType().Name} has no page to go back to.");

                    removedPage = modalStack[modalStack.Count - 1];
                    await PopAsync(removedPage, () => mainPage.Navigation.PopModalAsync());
                }

                WentBack(removedPage, parameters);
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return Failed("GoBack", ex);
            }
        }

        /// <summary>Called when the application pops a modal page; a pop this service did not start is the system back.</summary>
        internal static void OnModalPopped(Page modalPage)
        {
            if (!_poppingPages.Contains(modalPage))
                SystemWentBack(modalPage);
        }

        static void OnNavigationPagePopped(object sender, NavigationEventArgs e)
        {
            if (!_poppingPages.Contains(e.Page))
                SystemWentBack(e.Page);
        }

        static void SystemWentBack(Page removedPage)
        {
            try
            {
                WentBack(removedPage, new NavigationParameters());
            }
            catch (Exception ex)
            {
                Failed("back", ex);
            }
        }

        /// <summary>The lifecycle after a pop: OnNavigatedFrom on the page left, OnNavigatedTo on the page revealed, Destroy on what was removed.</summary>
        static void WentBack(Page removedPage, INavigationParameters parameters)
        {
            PageUtilities.OnNavigatedFrom(PageUtilities.GetLeafPage(removedPage), parameters);
            var revealedPage = PageUtilities.GetCurrentPage();
            if (revealedPage != null)
                PageUtilities.OnNavigatedTo(revealedPage, parameters);
            PageUtilities.DestroyPage(removedPage);
        }

        static async Task PopAsync(Page page, Func<Task<Page>> pop)
        {
            _poppingPages.Add(page);
            try
            {
                await pop();
            }
            finally
            {
                _poppingPages.Remove(page);
            }
        }

        async Task NavigateFromAsync(Page from, Queue<string> segments, INavigationParameters parameters, List<Page> created, List<Page> removed)
        {
            while (segments.Count > 0)
            {
                var page = await CreatePageAsync(segments.Dequeue(), parameters, created);
                if (from == null)
                {
                    // The whole chain is built inside the new root before it replaces the main page.
                    await NavigateFromAsync(page, segments, parameters, created, removed);
                    await ReplaceMainPageAsync(page, removed);
                    return;
                }

                if (from is FlyoutPage flyoutPage)
                {
                    await NavigateFromAsync(page, segments, parameters, created, removed);
                    if (flyoutPage.Detail != null)
                        removed.Add(flyoutPage.Detail);
                    flyoutPage.Detail = page;
                    if (flyoutPage.IsPresented)
                        flyoutPage.IsPresented = false;
                    return;
                }

                if (from is NavigationPage navigationPage)
                    await navigationPage.PushAsync(page);
                else if (from.Parent is NavigationPage parentNavigationPage && !(page is NavigationPage) && !(page is FlyoutPage))
                    await parentNavigationPage.PushAsync(page);
                else
                    await PushModalAsync(from, page);
                from = page;
            }
        }

        async Task<Page> CreatePageAsync(string name, INavigationParameters parameters, List<Page> created)
        {
            var page = _container.Resolve(typeof(object), name) as Page
                ?? throw new InvalidOperationException($"'{name}' is not registered as a page.");

            if (ViewModelLocator.GetAutowireViewModel(page) == null)
                ViewModelLocator.SetAutowireViewModel(page, true);
            if (page is NavigationPage navigationPage)
                navigationPage.Popped += OnNavigationPagePopped;

            created.Add(page);
            PageUtilities.Initialize(page, parameters);
            await PageUtilities.InitializeAsync(page, parameters);
            return page;
        }

        static async Task ReplaceMainPageAsync(Page root, List<Page> removed)
        {
            var application = Application.Current;
            var modalStack = application.MainPage?.Navigation.ModalStack;
            while (modalStack != null && modalStack.Count > 0)
            {
                var modalPage = modalStack[modalStack.Count - 1];
                await PopAsync(modalPage, () => application.MainPage.Navigation.PopModalAsync(false));
                removed.Add(modalPage);
            }

            if (application.MainPage != null)
                removed.Add(application.MainPage);
            application.MainPage = root;
        }

        static async Task PushModalAsync(Page from, Page page)
        {
            var mainPage = Application.Current?.MainPage;
            var root = PageUtilities.GetRootPage(from);
            if (mainPage == null || (root != mainPage && !mainPage.Navigation.ModalStack.Contains(root)))
                throw new InvalidOperationException($"{page.GetType().Name} can't be shown modally from {from.GetType().Name}, which is not shown.");

            await mainPage.Navigation.PushModalAsync(page);
        }

        static INavigationResult Failed(string name, Exception exception)
        {
            Console.Error.WriteLine($"navigation failed: {name}: {exception}");
            return new NavigationResult { Success = false, Exception = exception };
        }
    }
}
