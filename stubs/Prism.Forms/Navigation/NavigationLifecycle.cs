// Stands in for Prism (Prism.Forms): the lifecycle calls navigation makes on a page and its view model.
using System.Threading.Tasks;

namespace Prism.Navigation
{
    /// <summary>Called once on a page created by navigation, before it is shown.</summary>
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    /// <summary>Awaited once on a page created by navigation, after Initialize, before it is shown.</summary>
    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    /// <summary>Called each time navigation leaves or reaches the page, going back included.</summary>
    public interface INavigationAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    /// <summary>Called when navigation removes the page for good.</summary>
    public interface IDestructible
    {
        void Destroy();
    }
}
