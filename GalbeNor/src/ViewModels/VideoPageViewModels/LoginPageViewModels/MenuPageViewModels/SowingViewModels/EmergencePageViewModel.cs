/*
 * Entry screen for the emergence step, offering two actions: open the emergence tutorial inside
 * the app's WebViewPage, or move on to EmergenceDatePage. The user received in Initialize is its
 * only state and is forwarded unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class EmergencePageViewModel : ViewModelBase
    {
        public EmergencePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        private User _user;

        /// <summary>
        /// Keeps the user only when the parameter is present and of type User; otherwise _user
        /// stays as it was.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("user", out User user)) _user = user;
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The tutorial address ends with the installed UI culture's two-letter language code.
            // The title is the translated tutorial text and arrow is passed as null.
            NavigationParameters parameters = new NavigationParameters
            {
                {
                    "url",
                    "https://tutorials.example/prod/sowing/data/tutorial/emergence/" + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName
                },
                {"title", AppResources.TUTORIAL},
                {"arrow", null}
            };
            await NavigationService.NavigateAsync("WebViewPage", parameters);

            IsBusy = false;
        });

        public ICommand EmergenceDateCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters
            {
                {"user", _user}
            };
            await NavigationService.NavigateAsync("EmergenceDatePage", parameters);
            IsBusy = false;
        });
    }
}
