/*
 * Handles the plot-layout step, where the user picks how many plants go in each plot. Initialize
 * takes the user and the SowingLayout from the navigation parameters. PlantsPerPlotCommand writes
 * the chosen count into the layout, saves it, then fetches the user's current status from the
 * server. The returned multi-round flag decides between EnabledBeansPage and DesignPage.
 * TutorialCommand opens the layout tutorial with the device language appended.
 */
using System.Globalization;
using System.Windows.Input;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class TwoPlotsPerVarietyPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Fixed prefix; the two-letter language code is appended straight after it, so the
        /// trailing slash keeps that code as its own path segment.
        /// </summary>
        private static readonly string WEBSITE_PATH = "https://service.example/prod/sowing/layout/tutorial/";

        private User _user;

        private SowingLayout _layout;

        public ICommand TutorialCommand => new DelegateCommand(async () =>
         {
             if (!IsBusy)
             {
                 IsBusy = true;
                 // Launcher.OpenAsync hands the address to the system, so the tutorial opens
                 // outside the app, not in the WebViewPage that TutorialBaseViewModel uses.
                 await Launcher.OpenAsync(WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
                 IsBusy = false;
             }
         });

        public ICommand PlantsPerPlotCommand => new DelegateCommand<string>(async (plants) =>
        {
            // Parses with the invariant culture and integer style: "2" gives 2, while null, "",
            // "2.5" or "two" fail and the tap is ignored. This command guards on IsLoading, not
            // IsBusy.
            if(!IsLoading && plants != null && int.TryParse(plants, NumberStyles.Integer, CultureInfo.InvariantCulture, out int x))
            {
                IsLoading = true;
                // Written before the save, so the layout already holds x even if SetLayoutAsync
                // fails.
                _layout.BeansPerPlot = x;
                ServerResponse response = await App.ServerDataManager.SetLayoutAsync(_layout) ;
                if(response.IsSuccessful)
                {
                    // The user's status is fetched only after the layout is saved, so the choice
                    // of next page follows the server's current state.
                    ServerResponse<AcceptedUser> acceptedUserResponse = await App.ServerDataManager.CheckUserCSEStatusAsync(false);

                    if (acceptedUserResponse.IsSuccessful)
                    {
                        // Refreshes _user from the server result before MultiRound is read, so the
                        // branch uses the updated value.
                        _user.StatusFromAcceptedUser(acceptedUserResponse.Result);
                        if (_user.MultiRound)
                        {
                            await NavigationService.NavigateAsync("EnabledBeansPage", ("user", _user));
                        }
                        else
                        {
                            await NavigationService.NavigateAsync("DesignPage", ("user", _user));
                        }
                    }
                    else if (acceptedUserResponse.Status.IsFromError)
                    {
                        // Failed status checks and failed saves are routed the same way: error
                        // statuses go to HandleErrorResponse, other HTTP failures to
                        // HandleHttpResponse.
                        HandleErrorResponse(acceptedUserResponse.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(acceptedUserResponse.Status.HttpStatus);
                    }

                }
                else if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }

                // Cleared after both requests finish or after either one reports a failure, which
                // lets the user pick again.
                IsLoading = false;
            }
        });

        public TwoPlotsPerVarietyPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Keys are checked before reading, and a missing key leaves the field null.
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }
            if (parameters.ContainsKey("layout"))
            {
                _layout = parameters.GetValue<SowingLayout>("layout");
            }
        }

    }
}
