/*
 * Opens the CSE information sequence. Initialize keeps the user handed over under "user" and sets
 * Url to content chosen by the current UI language. NavigationCommand passes the user on to
 * CSEConditionsPage, which repeats the same pattern for the next page.
 */
using System;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GalbeNor.Enumerations;
using System.Windows.Input;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    public class CSEPageViewModel : ViewModelBase
    {
        #region --- Fields ---
        User _user;
        string _url;
        #endregion

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }
        #region --- Command ---
        /// <summary>
        /// The IsBusy check drops repeated taps while a navigation is still being awaited, and the
        /// flag is cleared once it finishes.
        /// </summary>
        public ICommand NavigationCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            NavigationParameters parameters = new NavigationParameters()
            {
                { "user", _user }
            };

            await NavigationService.NavigateAsync(nameof(CSEConditionsPage), parameters);

            IsBusy = false;
        });
        #endregion
        public CSEPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.ContainsKey("user"))
            {
                // If the key is absent, _user keeps its previous value, which is null on a fresh
                // instance, and the command then forwards that.
                _user = parameters.GetValue<User>("user");
            }

            // The last path segment is the two-letter language of AppResources.Culture, so a
            // culture of de-DE gives a segment of de.
            Url = $"https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_1/{AppResources.Culture.TwoLetterISOLanguageName}";
        }
    }
}
