/*
 * Lets the user choose how many beans go into each plot of the sowing layout received on
 * navigation, saves that layout to the server, then reloads the user's status and moves on.
 * Initialize must run first, since it stores the user and layout that the command uses; for
 * multi-round users it runs the command itself. The next page depends on the refreshed MultiRound
 * flag: EnabledBeansPage when it is set, otherwise DesignPage. A failed server call is passed to
 * the base error or HTTP handler and ends the flow.
 */
using System;
using System.Globalization;
using System.Windows.Input;

using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

using Xamarin.Essentials;

using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="ViewModelBase"/> for the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.OnePlotPerVarietyPage"/> page.
    /// </summary>
    public class OnePlotPerVarietyPageViewModel : ViewModelBase
    {
        #region -- Private Attributes --

        /// <summary>
        /// Attribute for the page navigation properties.
        /// </summary>
        private User _user;
        /// <summary>
        /// Set from the "layout" navigation parameter; the command writes BeansPerPlot into this
        /// same object before saving it.
        /// </summary>
        private SowingLayout _layout;
        /// <summary>
        /// Base path for the browser tutorial; the installed UI language code is appended to it.
        /// </summary>
        private static readonly string WEBSITE_PATH = "https://tutorials.example/prod/sowing/layout/tutorial/";

        #endregion


        #region -- Public Properties --

        /// <summary>
        /// Command to view the tutorial in browser.
        /// </summary>
        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            // IsBusy blocks a second tap from opening the tutorial again while the first launch is
            // still running.
            if (IsBusy)
                return;
            IsBusy = true;

            // With an English UI culture, "en" is appended directly after the trailing slash of
            // the base path.
            string url = WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            
            await Launcher.OpenAsync(url);

            IsBusy = false;
        });


        public ICommand PlantsPerPlotCommand => new DelegateCommand<string>(async plants =>
        {
            // IsLoading blocks a second selection while a save and navigation are still in
            // progress.
            if (IsLoading)
                return;

            if (plants == null)
                return;

            // Parsing uses the invariant culture, so "4" gives 4 on any device; a value that
            // doesn't parse does nothing and shows no message.
            if (!int.TryParse(plants, NumberStyles.Integer, CultureInfo.InvariantCulture, out int beansPerPlot))
            {
                return;
            }

            IsLoading = true;
            _layout.BeansPerPlot = beansPerPlot;

            ServerResponse setLayoutResponse = await App.ServerDataManager.SetLayoutAsync(_layout);

            if (!setLayoutResponse.IsSuccessful)
            {
                if (setLayoutResponse.Status.IsFromError)
                    HandleErrorResponse(setLayoutResponse.Status.ErrorStatus);
                else
                    HandleHttpResponse(setLayoutResponse.Status.HttpStatus);
                // IsLoading is cleared before returning so the user can choose again after a
                // failed save.
                IsLoading = false;
                return;
            }

            // Runs only after the layout is saved, so the user's refreshed status reflects the new
            // layout.
            ServerResponse<AcceptedUser> userResponse = await App.ServerDataManager.CheckUserCSEStatusAsync(false);
            if (userResponse.IsSuccessful)
            {
                // The user object is updated in place from the server result, and its new
                // MultiRound value picks the next page.
                _user.StatusFromAcceptedUser(userResponse.Result);

                if (_user.MultiRound)
                    await NavigationService.NavigateAsync("EnabledBeansPage", ("user", _user));
                else
                    await NavigationService.NavigateAsync("DesignPage", ("user", _user));
            }
            else
            {
                if (userResponse.Status.IsFromError)
                    HandleErrorResponse(userResponse.Status.ErrorStatus);
                else
                    HandleHttpResponse(userResponse.Status.HttpStatus);
            }
            // Cleared after both outcomes, once navigation or error handling has finished.
            IsLoading = false;
        });


        #endregion


        #region -- Constructor --

        /// <summary>
        /// Constructor for the <see cref="OnePlotPerVarietyPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public OnePlotPerVarietyPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        #endregion


        #region -- Overrided Methods --

        /// <summary>
        /// Override for the initialize method to retrieve the <see cref="User"/> and the <see cref="SowingLayout"/>.
        /// </summary>
        /// <param name="parameters">Parameters .</param>
        public override void Initialize(INavigationParameters parameters)
        {
            // The base runs first, then the user and layout are read; both are needed before the
            // command can run.
            base.Initialize(parameters);

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }
            if (parameters.ContainsKey("layout"))
            {
                _layout = parameters.GetValue<SowingLayout>("layout");
            }

            if (_user.MultiRound)
            {
                // Multi-round users skip the choice: "-1" is parsed and stored as BeansPerPlot,
                // then the layout is saved and navigation goes on as if the user had picked it.
                PlantsPerPlotCommand?.Execute("-1");
            }
        }

        #endregion
    }
}
