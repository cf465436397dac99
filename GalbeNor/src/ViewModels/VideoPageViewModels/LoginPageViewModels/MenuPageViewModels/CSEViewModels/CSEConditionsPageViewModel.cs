/*
 * Backs the second localized information page of the CSE flow. Initialize keeps the user passed
 * under "user" and sets Url to content chosen by the current UI language. NavigationCommand passes
 * that same user on to SMTAInformationPage.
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
    public class CSEConditionsPageViewModel : ViewModelBase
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
        /// The property builds a new command on every read. The IsBusy check still stops a second
        /// tap from starting another navigation while one is being awaited.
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

            await NavigationService.NavigateAsync(nameof(SMTAInformationPage), parameters);

            IsBusy = false;
        });
        #endregion
        public CSEConditionsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // The address ends with the two-letter language code of AppResources.Culture, so a
            // culture of fr-FR gives a path ending in fr.
            Url = $"https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_2/{AppResources.Culture.TwoLetterISOLanguageName}";
        }
    }
}
