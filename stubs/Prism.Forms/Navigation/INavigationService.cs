// Stands in for Prism (Prism.Forms): navigation by registered page names, relative to the page the service belongs to.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name);

        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);

        Task<INavigationResult> GoBackAsync();

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
    }

    public interface INavigationResult
    {
        bool Success { get; }

        System.Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }

        public System.Exception Exception { get; set; }
    }

    public static class NavigationServiceExtensions
    {
        /// <summary>Navigates with the (key, value) pairs as parameters.</summary>
        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string name, params (string Key, object Value)[] parameters)
        {
            var navigationParameters = new NavigationParameters();
            foreach (var (key, value) in parameters)
                navigationParameters.Add(key, value);

            return navigationService.NavigateAsync(name, navigationParameters);
        }
    }
}
