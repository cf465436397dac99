/*
 * Shows a localized tutorial link before a new registration. On command it moves to the
 * registration page, carrying only the user received at initialization.
 */
using System.Windows.Input;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
    public class PreNewRegistrationPageViewModel : ViewModelBase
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
                        await NavigationService.NavigateAsync("RegistrationPage", navigationParams);
                        IsBusy = false;
                    });
            }
        }

        public PreNewRegistrationPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Without a "user" key, _user stays null and null is what NavigationCommand forwards.
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // Appends the two-letter language code of the resources' culture to a fixed base path.
            // For a culture of fr-FR the path ends in /fr, and for de-DE it ends in /de.
            Url = "https://tutorials-api.example/prod/sowing/data/tutorial/cse_registration_new/" + GalbeNor.Resources.Translations.AppResources.Culture.TwoLetterISOLanguageName;
        }
    }
}
