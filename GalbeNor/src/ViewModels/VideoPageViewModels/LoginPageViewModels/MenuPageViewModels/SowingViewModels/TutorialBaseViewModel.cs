/*
 * Base for tutorial screens: subclasses supply the tutorial path, the next page and the texts, and
 * this class supplies two commands. TutorialCommand opens the tutorial in WebViewPage with an
 * address built from a fixed service base, the subclass path and the device language.
 * GoNextCommand navigates to NextPage and carries the user received in OnNavigatedTo. IsBusy keeps
 * either command from running twice at once, and OnNavigatedTo clears it when the page is shown
 * again.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public abstract class TutorialBaseViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only from the "user" navigation parameter and passed on unchanged to NextPage.
        /// </summary>
        private User _user;
        public abstract string TutorialPath { get; }
        public abstract string NextPage { get; }

        public abstract string PageTitle { get; }

        public abstract string MainText { get; }

        public abstract string ProceedText { get; }

        public TutorialBaseViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (!IsBusy)
            {
                IsBusy = true;
                NavigationParameters parameters = new NavigationParameters();
                // Example: with the path "/sowing/data/tutorial/seedwidth/" and an installed UI
                // language of French, the address ends in "/seedwidth/fr".
                parameters.Add("url", "https://service.example/prod" +
                                      $"{TutorialPath}" +
                                      $"{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}");
                parameters.Add("title", Resources.Translations.AppResources.TUTORIAL);
                parameters.Add("arrow", null);
                await NavigationService.NavigateAsync("WebViewPage", parameters);
                IsBusy = false;
            }
        });

        /// <summary>
        /// IsBusy is not cleared here after navigating; OnNavigatedTo clears it when the user comes
        /// back to this page.
        /// </summary>
        public ICommand GoNextCommand => new DelegateCommand(async () =>
        {
            if (!IsBusy)
            {
                IsBusy = true;
                NavigationParameters parameters = new NavigationParameters();

                // Forwards _user as it is, which is null if no user parameter arrived.
                parameters.Add("user", _user);
                var result = await NavigationService.NavigateAsync(NextPage, parameters);
                System.Console.WriteLine(result.Success);
            }
        });

        /// <summary>
        /// Prism calls this each time the page is shown, including on return from WebViewPage or
        /// NextPage, so it resets IsBusy and refreshes _user when a user parameter arrives.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            IsBusy = false;
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
        }
    }
}
