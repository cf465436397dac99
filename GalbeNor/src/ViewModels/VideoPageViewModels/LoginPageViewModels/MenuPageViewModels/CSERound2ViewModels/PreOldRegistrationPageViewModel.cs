/*
 * Shows a localized tutorial link before the old-registration flow. On command it continues to the
 * seed-exchange intro page, carrying only the user received at initialization.
 */
using System.Windows.Input;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
    public class PreOldRegistrationPageViewModel : ViewModelBase
    {
        private User _user;
        string _url;
        public string Url
        {
            get => _url;
            set { SetProperty(ref _url, value); }
        }
        public ICommand NavigationCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        // Repeated taps are ignored until the awaited navigation returns and
                        // IsBusy is cleared.
                        if (IsBusy) { return; }
                        IsBusy = true;
                        NavigationParameters navigationParams = new NavigationParameters
                            { { "user", _user } };
                        await NavigationService.NavigateAsync("PreSeedExchangePage", navigationParams);
                        IsBusy = false;
                    });
            }
        }

        public PreOldRegistrationPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Without a "user" key, _user stays null and null is forwarded.
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // Same scheme as the new-registration tutorial but under cse_registration_old. A
            // culture of fr-FR yields a path ending in /fr.
            Url = "https://tutorials-api.example/prod/sowing/data/tutorial/cse_registration_old/" + GalbeNor.Resources.Translations.AppResources.Culture.TwoLetterISOLanguageName;

        }
    }
}
