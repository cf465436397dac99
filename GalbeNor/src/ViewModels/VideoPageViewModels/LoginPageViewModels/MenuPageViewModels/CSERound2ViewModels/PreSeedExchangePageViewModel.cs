/*
 * Intro step for the seed exchange that offers two exits. SeedExchangeCommand opens the exchange
 * page, and NavigationCommand continues to the old-registration choice. Each passes only the user
 * from Initialize, alongside a localized tutorial Url. Both commands share IsBusy, so while one
 * navigation is awaited the other also returns at once.
 */
using System.Windows.Input;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
    public class PreSeedExchangePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only from the "user" parameter; null if that key is absent.
        /// </summary>
        private User _user;
        string _url;
        public string Url
        {
            get => _url;
            set { SetProperty(ref _url, value); }
        }
        public ICommand SeedExchangeCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        if (IsBusy) { return; }
                        IsBusy = true;
                        NavigationParameters navigationParams = new NavigationParameters
                            { { "user", _user } };
                        await NavigationService.NavigateAsync("SeedExchangePage", navigationParams);
                        IsBusy = false;
                    });
            }
        }
        public ICommand NavigationCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        if (IsBusy) { return; }
                        IsBusy = true;
                        NavigationParameters navigationParams = new NavigationParameters
                            { { "user", _user } };
                        // Only the user is forwarded here. OldRegistrationPage therefore finds no
                        // "seeds" entry, and its seed list stays null.
                        await NavigationService.NavigateAsync("OldRegistrationPage", navigationParams);
                        IsBusy = false;
                    });
            }
        }

        public PreSeedExchangePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // The tutorial path ends in the two-letter language code of the resources' culture;
            // for fr-FR that is /fr.
            Url = "https://tutorials-api.example/prod/sowing/data/tutorial/cse_seed_exchange/" + GalbeNor.Resources.Translations.AppResources.Culture.TwoLetterISOLanguageName;
        }
    }
}
