/*
 * Prepares the page shown before a seed exchange update. Initialize stores the passed user and its
 * Pid and builds Url from a fixed address with the installed UI language appended; UpdateCommand
 * then opens UpdateSeedExchangePage with that user.
 */
using System.Globalization;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class PreUpdateSeedExchangePageViewModel : ViewModelBase
    {
        private User _user;
        private string _url;
        private string _userId;


        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        /// <summary>
        /// Private, so the page cannot bind to it; it only carries the user on to
        /// UpdateSeedExchangePage.
        /// </summary>
        private User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }


        public PreUpdateSeedExchangePageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }


        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
                UserId = user.Pid;
            }

            // Set whether or not a user was passed. InstalledUICulture is the language the
            // operating system was installed with, not the app's current culture, so a French
            // install appends "fr".
            Url = "https://api.seedtrial.example/prod/sowing/data/tutorial/sendingseeds_update/" + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }




        public DelegateCommand UpdateCommand => new DelegateCommand(
            async () =>
            {
                if (IsBusy)
                {
                    return;
                }

                // IsBusy stays set until navigation returns, so repeated taps are ignored.
                IsBusy = true;

                NavigationParameters param = new NavigationParameters
                {
                    { "user", User}
                };

                await NavigationService.NavigateAsync("UpdateSeedExchangePage", param);

                IsBusy = false;
            });
    }
}
