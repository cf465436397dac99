using GalbeNor.Enumerations;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels
{
    /// <summary>
    /// The side menu. It receives the user with the /MenuPage/... deep link and opens each item as
    /// the Detail (NavigationPage/X), passing the user on.
    /// </summary>
    public class MenuPageViewModel : ViewModelBase
    {
        private const string PROJECT_URL = "https://project.example/";
        private const string ABOUT_URL = "https://project.example/about";
        private const string PRIVACY_URL = "https://project.example/privacy";

        User _user;
        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public DelegateCommand<string> NavigationCommand => new DelegateCommand<string>(async (page) =>
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            await NavigationService.NavigateAsync("NavigationPage/" + page, ("user", User));
            IsBusy = false;
        });

        /// <summary>
        /// The experiment pages for the user's status: the confirmation of the details (Accepted),
        /// the SMTA (Assigned), the check of the received seed package (Done), else the
        /// registration page, which routes on by round and status.
        /// </summary>
        public DelegateCommand CSECommand => new DelegateCommand(() =>
        {
            switch (User?.Status)
            {
                case AcceptedUserStatus.Accepted:
                    NavigationCommand.Execute("ConfirmInfoPage");
                    break;
                case AcceptedUserStatus.Assigned:
                    NavigationCommand.Execute("ConfirmSMTAPage");
                    break;
                case AcceptedUserStatus.Done:
                    // Pushed over My CSE, the home of the trial, where its back arrow leads.
                    NavigationCommand.Execute("MyCSEPage/ValidationPage");
                    break;
                default:
                    NavigationCommand.Execute("RegistrationCSE2Page");
                    break;
            }
        });

        public DelegateCommand<string> WebViewCommand => new DelegateCommand<string>(async (page) =>
        {
            if (IsBusy)
            {
                return;
            }

            (string url, string title) = page switch
            {
                "project" => (PROJECT_URL, AppResources.BURGER_PROJECT_BUTTON),
                "about" => (ABOUT_URL, AppResources.BURGER_ABOUT_BUTTON),
                _ => (PRIVACY_URL, AppResources.BURGER_PRIVACY_POLICY)
            };

            IsBusy = true;
            await NavigationService.NavigateAsync("NavigationPage/WebViewPage", ("url", url), ("title", title));
            IsBusy = false;
        });

        public DelegateCommand LogoutCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            // As on a 401: the stored token and credentials go, with the round chosen in My CSE, and
            // the login page replaces the menu.
            IsBusy = true;
            SecureStorage.RemoveAll();
            App.ServerDataManager.CurrentRound = null;
            await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
        });

        public MenuPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
            }
        }
    }
}
