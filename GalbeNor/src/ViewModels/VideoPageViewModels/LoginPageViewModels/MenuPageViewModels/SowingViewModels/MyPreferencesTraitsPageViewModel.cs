/*
 * Collects a rank from 1 to 6 for each of six traits, loads any stored ranks from the server when
 * the page opens, and sends them back before moving on to the variety preferences page. Initialize
 * keeps the user passed in and fills the six nullable rank fields, SelectRankingAction sets one
 * field at a time from an action sheet, and SendDataAction checks that all six are set and
 * distinct, saves them in trait order and passes the same user on. IsLoading is raised around each
 * server call and cleared once it has been handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

using GalbeNor.Model;
using GalbeNor.Manager.Server;
using GalbeNor.Resources.Translations;
using GalbeNor.Model.User;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="ViewModelBase"/> for the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.MyPreferencesTraitsPage"/> page.
    /// </summary>
    public class MyPreferencesTraitsPageViewModel : ViewModelBase
    {
        #region -- Private Attributes --

        /// <summary>
        /// Taken from the "user" navigation parameter in Initialize and only forwarded to the next
        /// page; it stays null if that parameter is absent.
        /// </summary>
        private User _user;
        /// <summary>
        /// Each rank stays null until the user picks it or Initialize loads it, and SendDataAction
        /// treats any null as invalid input.
        /// </summary>
        private int? _trait1Ranking;
        private int? _trait2Ranking;
        private int? _trait3Ranking;
        private int? _trait4Ranking;
        private int? _trait5Ranking;
        private int? _trait6Ranking;

        #endregion


        #region -- Public Properties --

        /// <summary>
        /// Property for the current users round.
        /// </summary>
        public Round CurrentRound => App.ServerDataManager.CurrentRound;


        #region Page Properties

        /// <summary>
        /// Property for the page title.
        /// </summary>
        public string PageTitle => AppResources.MY_PREFERENCES_TITLE;

        public string InstructionText => AppResources.MY_PREFERENCES_TRAITS_INSTRUCTION;

        /// <summary>
        /// Property for the tutorial path for the page.
        /// </summary>
        public string TutorialPath => null;

        #endregion


        /// <summary>
        /// Command for sending the page data.
        /// </summary>
        public ICommand SendData { get; set; }

        /// <summary>
        /// Takes the zero-based trait index as a string, so "0" sets Trait1Ranking and "5" sets
        /// Trait6Ranking.
        /// </summary>
        public ICommand SelectRanking { get; set; }

        #region Data Properties

        public int? Trait1Ranking
        {
            get => _trait1Ranking;
            // SetProperty stores the value and notifies the bound view, so the chosen rank shows
            // up as soon as it is set.
            set => SetProperty(ref _trait1Ranking, value);
        }

        public int? Trait2Ranking
        {
            get => _trait2Ranking;
            set => SetProperty(ref _trait2Ranking, value);
        }

        public int? Trait3Ranking
        {
            get => _trait3Ranking;
            set => SetProperty(ref _trait3Ranking, value);
        }

        public int? Trait4Ranking
        {
            get => _trait4Ranking;
            set => SetProperty(ref _trait4Ranking, value);
        }

        public int? Trait5Ranking
        {
            get => _trait5Ranking;
            set => SetProperty(ref _trait5Ranking, value);
        }

        public int? Trait6Ranking
        {
            get => _trait6Ranking;
            set => SetProperty(ref _trait6Ranking, value);
        }


        #endregion


        #endregion


        #region -- Constructor --

        /// <summary>
        /// Constructor for the <see cref="MyPreferencesTraitsPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public MyPreferencesTraitsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            // Both commands are created once here, so the view binds to the same instances for the
            // page's lifetime.
            SendData = new DelegateCommand(SendDataAction);
            SelectRanking = new DelegateCommand<string>(SelectRankingAction);
        }


        #endregion


        #region -- Public helpers --

        /// <summary>
        /// Method for invoking the trait ranking popup.
        /// </summary>
        private async void SelectRankingAction(string traitIndex)
        {
            // These six choices limit picked ranks to 1 through 6, which is what lets the
            // distinctness check in SendDataAction stand for a full ordering.
            string[] actions = new string[]
            {
                "1","2","3","4","5","6"
            };
            // Only a reply that parses as an integer changes a rank; a null reply fails TryParse
            // and leaves all six as they were.
            if (int.TryParse(await DialogService.DisplayActionSheetAsync(AppResources.MY_PREFERENCES_TRAITS_RANK, AppResources.POPUP_CANCEL, null, actions), out int ranking))
            {
                // An index outside "0" to "5" matches no case, so the chosen rank is dropped.
                switch (traitIndex)
                {
                    case "0":
                        Trait1Ranking = ranking;
                        break;
                    case "1":
                        Trait2Ranking = ranking;
                        break;
                    case "2":
                        Trait3Ranking = ranking;
                        break;
                    case "3":
                        Trait4Ranking = ranking;
                        break;
                    case "4":
                        Trait5Ranking = ranking;
                        break;
                    case "5":
                        Trait6Ranking = ranking;
                        break;
                }
            }
        }



        /// <summary>
        /// Method invoked when sending page data to server.
        /// Sends the trait rankings to the server and navigates to the next page of my preferences.
        /// </summary>
        private async void SendDataAction()
        {
            List<int> rankings = new List<int>();
            // Reading Value on a rank that is still null throws, which lands in the catch and
            // shows the error alert instead of sending.
            try
            {
                rankings.Add(Trait1Ranking.Value);
                rankings.Add(Trait2Ranking.Value);
                rankings.Add(Trait3Ranking.Value);
                rankings.Add(Trait4Ranking.Value);
                rankings.Add(Trait5Ranking.Value);
                rankings.Add(Trait6Ranking.Value);
            }
            catch (Exception)
            {
                AlertDataError();
                return;
            }
            // Duplicates are rejected: for example 1,2,3,3,5,6 has five distinct values, so the
            // alert is shown and nothing is sent.
            if (rankings.Distinct().Count() != 6)
            {
                AlertDataError();
                return;
            }

            IsLoading = true;
            // The list order is trait 1 to trait 6, the same order Initialize reads back, so the
            // two must stay aligned.
            ServerResponse response = await App.ServerDataManager.SetTraitRankings(rankings);

            if (!response.IsSuccessful)
            {
                // On failure the page stays open with the entered ranks kept, so the user can try
                // sending again.
                HandleResponse(response.Status);
                IsLoading = false;
                return;
            }

            // The same user received in Initialize is passed on so the varieties page gets it
            // under the same key.
            NavigationParameters parms = new NavigationParameters()
            {
                { "user", _user },
            };
            await NavigationService.NavigateAsync("MyPreferencesVarietiesPage", parms);
            // Cleared only after navigation completes, so the loading state covers the move to the
            // next page.
            IsLoading = false;
        }


        /// <summary>
        /// Alert the user that the entered rankings are invalid.
        /// </summary>
        private async void AlertDataError()
        {
            await DialogService.DisplayAlertAsync(
                AppResources.MY_PREFERENCES_TRAITS_ERROR_TITLE,
                AppResources.MY_PREFERENCES_TRAITS_ERROR_MESSAGE,
                AppResources.OK_TEXT);
        }


        /// <summary>
        /// Override to retrieve the passed <see cref="User"/> and load the stored trait rankings.
        /// </summary>
        /// <param name="parameters">Parameters passed to the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.MyPreferencesTraitsPage"/>.</param>
        public override async void Initialize(INavigationParameters parameters)
        {
            // A missing "user" parameter is not an error here; loading the rankings goes ahead
            // either way.
            if (parameters.TryGetValue("user", out User u))
            {
                _user = u;
            }

            IsLoading = true;
            ServerResponse<List<int>> response = await App.ServerDataManager.GetTraitRankings();
            if (!response.IsSuccessful)
            {
                HandleResponse(response.Status);
                // If the stored rankings can't be fetched, the page is left right away instead of
                // showing empty ranks.
                await NavigationService.GoBackAsync();
                IsLoading = false;
                return;
            }
            List<int> rankings = response.Result;

            // Fewer than six values, or none, leave every rank null so the user must pick all six;
            // values past the sixth are ignored.
            if (rankings != null && rankings.Count >= 6)
            {
                Trait1Ranking = rankings[0];
                Trait2Ranking = rankings[1];
                Trait3Ranking = rankings[2];
                Trait4Ranking = rankings[3];
                Trait5Ranking = rankings[4];
                Trait6Ranking = rankings[5];
            }
            IsLoading = false;
        }

        /// <summary>
        /// Method for handling a <see cref="ServerResponse"/> status.
        /// </summary>
        /// <param name="status"><see cref="ResponseStatus"/> to be handled.</param>
        private void HandleResponse(ResponseStatus status)
        {
            // Routes the status to the base handler for either an error result or an HTTP status.
            if (status.IsFromError)
                HandleErrorResponse(status.ErrorStatus);
            else
                HandleHttpResponse(status.HttpStatus);
        }


        #endregion
    }
}
