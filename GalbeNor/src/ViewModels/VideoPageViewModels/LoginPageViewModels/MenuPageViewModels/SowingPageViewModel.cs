using System.Globalization;
using System.Windows.Input;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// The sowing guidelines: static text; its tutorial and website buttons open the sowing
    /// tutorial in the in-app web view.
    /// </summary>
    public class SowingPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The device's two-letter UI language is appended, as on the other tutorial links.
        /// </summary>
        private static readonly string WEBSITE_PATH = "https://tutorials.example/prod/sowing/tutorial/";

        public SowingPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters
            {
                {"url", WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName},
                {"title", AppResources.TUTORIAL},
                {"arrow", null}
            };
            await NavigationService.NavigateAsync("WebViewPage", parameters);

            IsBusy = false;
        });
    }
}
