// Stands in for Prism (Prism.Forms): helpers the stand-in's navigation uses to find pages and run their lifecycle calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Common
{
    /// <summary>A navigation service that acts from a given page.</summary>
    public interface IPageAware
    {
        Page Page { get; set; }
    }

    public static class PageUtilities
    {
        /// <summary>The page a person sees: the top modal page, else the main page, followed down through Detail and CurrentPage.</summary>
        public static Page GetCurrentPage()
        {
            var mainPage = Application.Current?.MainPage;
            if (mainPage == null)
                return null;

            var modalStack = mainPage.Navigation.ModalStack;
            return GetLeafPage(modalStack.Count > 0 ? modalStack[modalStack.Count - 1] : mainPage);
        }

        /// <summary>The shown page inside page (the Detail of a flyout page, the top of a navigation page), or page itself.</summary>
        public static Page GetLeafPage(Page page)
        {
            while (true)
            {
                if (page is FlyoutPage flyoutPage && flyoutPage.Detail != null)
                    page = flyoutPage.Detail;
                else if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                    page = navigationPage.CurrentPage;
                else
                    return page;
            }
        }

        /// <summary>The outermost page that holds page (a main page or a modal page).</summary>
        public static Page GetRootPage(Page page)
        {
            while (page.Parent is Page parent)
                page = parent;
            return page;
        }

        /// <summary>page and the pages inside it, the topmost and innermost first.</summary>
        public static IEnumerable<Page> GetPageTree(Page page)
        {
            var pages = new List<Page>();
            if (page is FlyoutPage flyoutPage)
            {
                if (flyoutPage.Detail != null)
                    pages.AddRange(GetPageTree(flyoutPage.Detail));
                if (flyoutPage.Flyout != null)
                    pages.AddRange(GetPageTree(flyoutPage.Flyout));
            }
            else if (page is NavigationPage navigationPage)
            {
                var stack = navigationPage.Navigation.NavigationStack;
                for (var i = stack.Count - 1; i >= 0; i--)
                    pages.AddRange(GetPageTree(stack[i]));
            }
            pages.Add(page);
            return pages;
        }

        /// <summary>Calls action on the page and on its own view model (not one inherited from a parent page) when they are a T.</summary>
        public static void InvokeViewAndViewModelAction<T>(Page page, Action<T> action) where T : class
        {
            if (page is T view)
                action(view);
            if (page.IsSet(BindableObject.BindingContextProperty) && page.BindingContext is T viewModel && !ReferenceEquals(viewModel, page))
                action(viewModel);
        }

        public static async Task InvokeViewAndViewModelActionAsync<T>(Page page, Func<T, Task> action) where T : class
        {
            if (page is T view)
                await action(view);
            if (page.IsSet(BindableObject.BindingContextProperty) && page.BindingContext is T viewModel && !ReferenceEquals(viewModel, page))
                await action(viewModel);
        }

        public static void Initialize(Page page, INavigationParameters parameters)
        {
            InvokeViewAndViewModelAction<IInitialize>(page, aware => aware.Initialize(parameters));
        }

        public static Task InitializeAsync(Page page, INavigationParameters parameters)
        {
            return InvokeViewAndViewModelActionAsync<IInitializeAsync>(page, aware => aware.InitializeAsync(parameters));
        }

        public static void OnNavigatedFrom(Page page, INavigationParameters parameters)
        {
            InvokeViewAndViewModelAction<INavigationAware>(page, aware => aware.OnNavigatedFrom(parameters));
        }

        public static void OnNavigatedTo(Page page, INavigationParameters parameters)
        {
            InvokeViewAndViewModelAction<INavigationAware>(page, aware => aware.OnNavigatedTo(parameters));
        }

        /// <summary>Calls Destroy on page and every page inside it.</summary>
        public static void DestroyPage(Page page)
        {
            foreach (var inner in GetPageTree(page))
                InvokeViewAndViewModelAction<IDestructible>(inner, destructible => destructible.Destroy());
        }
    }
}
