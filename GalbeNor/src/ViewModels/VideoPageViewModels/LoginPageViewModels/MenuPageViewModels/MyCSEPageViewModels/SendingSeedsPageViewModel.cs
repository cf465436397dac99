/*
 * Backs the page about sending seeds. Initialize stores the user and points Url at the first
 * tutorial page in the device's installed language. Three commands lead on to the second tutorial,
 * to the accepted seed requests, or to an update of the user's seed exchange. UpdateCommand first
 * asks the server for the sender status and picks one of two update pages from it. Each command
 * checks and sets IsBusy so only one navigation runs at a time.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using GalbeNor.Model.User;
    using GalbeNor.Resources.Translations;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    #endregion

    public class SendingSeedsPageViewModel : ViewModelBase
    {
        private string _url;
        /// <summary>
        /// Path of the second tutorial page; TutorialCommand puts it between a fixed base address
        /// and the language code.
        /// </summary>
        private const string TutorialPath = "/sowing/data/tutorial/sendingseeds_2/";
        private string _userId;
        private User _user;

        #region -- Public properties --

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }

        private User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public ICommand TutorialCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (!IsBusy)
                    {
                        IsBusy = true;

                        // The language code comes from CultureInfo.InstalledUICulture, the culture
                        // the operating system was installed with, not the app's current culture.
                        // On a French install TwoLetterISOLanguageName is "fr", so the address
                        // ends in "/fr". The arrow key is sent with a null value.
                        NavigationParameters tutorParams = new NavigationParameters()
                        {
                            { "url", $"https://api.sowing.example/prod{TutorialPath}{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}" },
                            { "title", AppResources.TUTORIAL },
                            { "arrow", null }
                        };

                        await NavigationService.NavigateAsync("WebViewPage", tutorParams);

                        IsBusy = false;
                    }
                });
            }
        }

        public DelegateCommand NavigateCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    NavigationParameters navigationParameters = new NavigationParameters()
                    {
                        { "user", User }
                    };

                    await NavigationService.NavigateAsync("AcceptedSeedRequestsPage", navigationParameters);

                    IsBusy = false;
                });
            }
        }

        public DelegateCommand UpdateCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;
                    IsLoading = true;

                    NavigationParameters navigationParameters = new NavigationParameters()
                        {
                            { "user", User }
                        };

                    // A true status leads to UpdateSeedExchangePage; false, or no result, leads to
                    // PreUpdateSeedExchangePage. IsLoading is cleared before either navigation
                    // starts.
                    if (await CheckUserSeedsExchangeStatus())
                    {
                        IsLoading = false;
                        await NavigationService.NavigateAsync("UpdateSeedExchangePage", navigationParameters);
                    }
                    else
                    {
                        IsLoading = false;
                        await NavigationService.NavigateAsync("PreUpdateSeedExchangePage", navigationParameters);
                    }

                    IsBusy = false;
                    IsLoading = false;
                });
            }
        }

        /// <summary>
        /// Returns false when Result is null; otherwise it returns the Status carried by the
        /// result.
        /// </summary>
        private async Task<bool> CheckUserSeedsExchangeStatus()
        {
            return (await App.ServerDataManager.GetSenderStatus()).Result?.Status ?? false;
        }

        #endregion

        public SendingSeedsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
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

            // Built like the address in TutorialCommand, but with the first tutorial's path and
            // the installed UI language code.
            Url = $"https://api.sowing.example/prod/sowing/data/tutorial/sendingseeds_1/{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}";
        }
    }
}
