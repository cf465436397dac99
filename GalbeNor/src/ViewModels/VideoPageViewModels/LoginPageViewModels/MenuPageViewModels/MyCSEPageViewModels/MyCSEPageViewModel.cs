/*
 * Backs the page that shows a participant's status for the selected round and sends them on to its
 * sections. Initialize loads all rounds, sorts them newest first and selects one. Choosing a
 * round, from Initialize or the round picker, writes it to the shared
 * App.ServerDataManager.CurrentRound and starts UpdateUserDataAsync, which re-reads the status and
 * then, depending on it, the skill level or the seed exchange status. IsBusy and IsLoading act as
 * guards: UpdateUserDataAsync does nothing while either is set, so each caller clears them before
 * it changes the round or asks for a refresh. Section navigation first asks the server whether a
 * seed exchange request is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ImTools;
using GalbeNor.Resources.Translations;
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;



namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class MyCSEPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            // Assigning a new User re-raises CanStartWithOldMaterials, which is computed from it.
            // In-place changes to the same object never pass through this setter, so
            // UpdateUserDataAsync raises both notifications itself.
            set
            {
                SetProperty(ref _user, value);
                RaisePropertyChanged(nameof(CanStartWithOldMaterials));
            }
        }

        private bool _isUpdatingUserData;

        /// <summary>
        /// True only while UpdateUserDataAsync is past its guard; it is set and cleared together
        /// with IsLoading.
        /// </summary>
        public bool IsUpdatingUserData
        {
            get => _isUpdatingUserData;
            private set => SetProperty(ref _isUpdatingUserData, value);
        }

        private bool _isShowingRounds;

        /// <summary>
        /// True only while the round action sheet is open; it is set and cleared together with
        /// IsBusy.
        /// </summary>
        public bool IsShowingRounds
        {
            get => _isShowingRounds;
            private set => SetProperty(ref _isShowingRounds, value);
        }

        private string _roundNumber;

        /// <summary>
        /// Null-safe: while Rounds is null the comparison is null &gt; 0, which is false.
        /// </summary>
        public bool HasMultipleRounds => Rounds?.Count > 0;

        public string RoundNumber
        {
            get => _roundNumber;
            private set => SetProperty(ref _roundNumber, value);
        }

        private List<Round> _rounds;

        public List<Round> Rounds
        {
            get => _rounds;
            // Prism calls onChanged only when the list reference actually changes, so
            // HasMultipleRounds is re-raised just for a new list.
            private set => SetProperty(ref _rounds, value, onChanged: () => RaisePropertyChanged(nameof(HasMultipleRounds)));
        }

        private Round _selectedRound;

        public Round SelectedRound
        {
            get => _selectedRound;
            set
            {
                // The callback runs only on a real change, so selecting the round that is already
                // selected starts no refresh.
                SetProperty(ref _selectedRound, value, onChanged: () =>
                {
                    // A null selection leaves the label, the shared current round and the user
                    // data as they were.
                    if (SelectedRound == null)
                    {
                        return;
                    }

                    // For round 3 the label is the ROUND_NUMBER text with "3" in place of {n}.
                    RoundNumber = AppResources.ROUND_NUMBER.Replace("{n}", SelectedRound.Number.ToString());
                    // Stored on the shared server data manager so the choice outlives this page;
                    // Initialize reads it back to restore the selection.
                    App.ServerDataManager.CurrentRound = SelectedRound;
                    // Not awaited, so the setter returns at once while the refresh continues. The
                    // refresh does nothing if IsBusy or IsLoading is still set at this moment.
                    _ = UpdateUserDataAsync();
                });
            }
        }




        /// <summary>
        /// The command parameter is the page to open, but a pending seed exchange request comes
        /// first and sends the user to answer it. The property builds a new command each time it is
        /// read.
        /// </summary>
        public DelegateCommand<string> NavigationCommand => new DelegateCommand<string>(
            async (page) =>
            {
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;
                IsLoading = true;

                var dataResponse = await CheckSeedExchangeRequests();

                // A successful 204 No Content means no request is pending, so the requested page
                // opens with the user.
                if (dataResponse.IsSuccessful && dataResponse.Status.HttpStatus == HttpStatusCode.NoContent)
                {
                    IsLoading = false;
                    await NavigationService.NavigateAsync(page, ("user", User));
                }
                else if (dataResponse.IsSuccessful && dataResponse.Status.HttpStatus != HttpStatusCode.NoContent)
                {
                    IsLoading = false;
                    // Any other successful status carries the request in Result. It is passed on
                    // with status false, which the requests page stores as FromLoginPage.
                    await NavigationService.NavigateAsync("SeedExchangeRequestsPage", ("user", User), ("request", dataResponse.Result), ("status", false));
                }
                else if (dataResponse.Status.IsFromError)
                {
                    HandleErrorResponse(dataResponse.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(dataResponse.Status.HttpStatus);
                }

                // Both flags are cleared on every path, including after navigation returns.
                IsBusy = false;
                IsLoading = false;
            });


        /// <summary>
        /// Fetches the pending exchange request and reports failures through the base handlers. It
        /// returns the response unchanged, so callers can still read IsSuccessful and Status.
        /// IsLoading is cleared on both paths.
        /// </summary>
        private async Task<ServerResponse<PendingExchangeRequest>> CheckSeedExchangeRequests()
        {
            IsLoading = true;

            var response = await App.ServerDataManager.GetPendingRequest();

            if (response.IsSuccessful)
            {
                IsLoading = false;
                return response;
            }
            else
            {
                if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }
                IsLoading = false;

                return response;
            }
        }


        public DelegateCommand SkillLevelNavigationCommand
        {
            get
            {
                // A new command is built on each read of the property. User must be set before it
                // runs, because it is read without a null check.
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    NavigationParameters param = new NavigationParameters
                    {
                        { "user", User}
                    };

                    // A positive SkillLevel opens the change page; zero or below opens the
                    // introduction page.
                    if (User.SkillLevel > 0)
                    {
                        await NavigationService.NavigateAsync("ChangeSkillLevelPage", param);
                    }
                    else
                    {
                        await NavigationService.NavigateAsync("SkillLevelIntroPage", param);
                    }

                    IsBusy = false;
                });
            }
        }


        /// <summary>
        /// True only for a confirmed user in the seed exchange procedure who has no exchange status
        /// yet. With User null every comparison is against null and fails, so the result is false.
        /// </summary>
        public bool CanStartWithOldMaterials
        {
            get
            {
                if (User?.Procedure != Procedure.SeedExchange)
                {
                    return false;
                }

                if (User?.SeedExchangeStatus != SeedExchangeStatus.NoExchangeStatus)
                {
                    return false;
                }

                if (User?.Status != AcceptedUserStatus.Confirmed)
                {
                    return false;
                }

                return true;
            }
        }


        public DelegateCommand StartExperimentWithOldMaterialsCommand { get; set; }

        public DelegateCommand ShowRoundsCommand { get; }

        /// <summary>
        /// Both commands are created once here, unlike the property-built commands above, and they
        /// capture pageDialogService directly.
        /// </summary>
        public MyCSEPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            StartExperimentWithOldMaterialsCommand = new DelegateCommand(async () =>
            {
                if (IsBusy)
                {
                    return;
                }

                // Checked again when the command runs, because the command is built without a
                // CanExecute tied to this property.
                if (!CanStartWithOldMaterials)
                {
                    return;
                }

                // Set only when the server accepts the start; the refresh runs after IsBusy has
                // been cleared.
                bool updateUserData = false;

                IsBusy = true;

                // Returns true only for the OK button. Cancelling skips the server call and just
                // clears IsBusy.
                var confirmOption = await pageDialogService.DisplayAlertAsync(
                    AppResources.SEED_EXCHANGE_STARTOLD_POPUP_TITLE,
                    AppResources.SEED_EXCHANGE_STARTOLD_POPUP_MESSAGE,
                    AppResources.SEED_EXCHANGE_STARTOLD_POPUP_OK,
                    AppResources.SEED_EXCHANGE_STARTOLD_POPUP_CANCEL
                );

                if (confirmOption)
                {
                    IsLoading = true;
                    var response = await App.ServerDataManager.StartExperimentWithOldMaterials();

                    if (response.IsSuccessful)
                    {
                        updateUserData = true;
                    }
                    else if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }

                    IsLoading = false;
                }

                // Cleared before the refresh, because UpdateUserDataAsync returns at once while
                // IsBusy or IsLoading is set.
                IsBusy = false;

                // Update user data
                if (updateUserData)
                {
                    await UpdateUserDataAsync();
                }
            });


            ShowRoundsCommand = new DelegateCommand(async () =>
            {
                // Needs at least two rounds to choose between, and Rounds must already be loaded.
                if (IsBusy || Rounds.Count < 2)
                {
                    return;
                }

                IsBusy = IsShowingRounds = true;

                // Labels are built in the same order as Rounds, so a label's index in strings is
                // the index of its round. With Rounds ordered 3, 2, 1, picking the second label
                // selects round 2.
                string[] strings = Rounds.Select(round => AppResources.ROUND_NUMBER.Replace("{n}", round.Number.ToString())).ToArray();

                // Returns the text of the tapped button; the cancel text and empty results are
                // filtered out below.
                var action = await DialogService.DisplayActionSheetAsync(AppResources.ROUND_SELECT_TITLE, AppResources.POPUP_CANCEL, null, strings);

                // Cleared before SelectedRound is assigned so that IsBusy does not block the
                // refresh its setter starts.
                IsBusy = IsShowingRounds = false;

                if (!string.IsNullOrEmpty(action) && action != AppResources.POPUP_CANCEL)
                {
                    int index = strings.IndexOf(action);
                    SelectedRound = Rounds[index];
                }
            });
        }


        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);



            // Nothing is loaded when no user parameter is present.
            if (parameters.TryGetValue("user", out User user))
            {
                IsLoading = true;

                // Keeps the result of Clone rather than the passed instance; later status updates
                // are written into this object.
                User = user.Clone();

                var response = await App.ServerDataManager.GetAllRounds();
                // Cleared before SelectedRound is set, because the setter's refresh would return
                // at once while IsLoading is true.
                IsLoading = false;

                if (response.IsSuccessful)
                {
                    var rounds = response.Result;

                    // Sorted by Number, highest first, so 1, 3, 2 become 3, 2, 1 and Rounds[0] is
                    // the highest-numbered round.
                    Rounds = rounds.OrderByDescending(round => round.Number).ToList();
                    // An earlier choice stored in CurrentRound is restored by matching Number;
                    // otherwise the highest-numbered round is picked. Either way the setter
                    // updates the label and refreshes the user data.
                    SelectedRound = App.ServerDataManager.CurrentRound != null ? Rounds.First(round => round.Number == App.ServerDataManager.CurrentRound.Number) : Rounds[0];
                }
                else
                {
                    // The page then shows the user's status read at log-in, so its round-based
                    // calls go to that status's round.
                    App.ServerDataManager.CurrentRound = new Round { Number = User.Round };
                    if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                }
            }
        }


        /// <summary>
        /// Re-reads the participant's status from the server into User, then makes at most one
        /// further request chosen by status and procedure.
        /// </summary>
        private async Task UpdateUserDataAsync()
        {
            // Skipped entirely, with no retry, while another operation holds IsBusy or IsLoading.
            if (IsBusy || IsLoading)
            {
                return;
            }

            IsLoading = IsUpdatingUserData = true;

            var response = await App.ServerDataManager.CheckUserCSEStatusAsync(false);

            if (response.IsSuccessful)
            {
                // User is changed in place, so no setter runs; the notifications at the end make
                // the page pick up the change.
                User.StatusFromAcceptedUser(response.Result);
                User.Procedure = response.Result.Procedure;

                // Checked first: a confirmed user with no procedure leaves for the status message
                // page through an absolute path, which rebuilds the navigation stack.
                if (User.Status == AcceptedUserStatus.Confirmed && User.Procedure == Procedure.None)
                {
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/StatusMessagePage", ("user", User));
                }
                else if (User.Status >= AcceptedUserStatus.FirstYear)
                {
                    // Any status at or above FirstYear in enum order fetches the skill level used
                    // by SkillLevelNavigationCommand.
                    var levelResponse = await App.ServerDataManager.GetSkillLevelAsync();
                    if (levelResponse.IsSuccessful)
                    {
                        User.SkillLevel = levelResponse.Result.SkillLevel;
                    }
                    else
                    {
                        if (levelResponse.Status.IsFromError)
                        {
                            HandleErrorResponse(levelResponse.Status.ErrorStatus);
                        }
                        else
                        {
                            HandleHttpResponse(levelResponse.Status.HttpStatus);
                        }
                    }
                }
                else if (User.Status == AcceptedUserStatus.Confirmed && User.Procedure == Procedure.SeedExchange)
                {
                    // Only a confirmed seed exchange user fetches the exchange status, which
                    // CanStartWithOldMaterials depends on.
                    var seedExchangeStatusResponse = await App.ServerDataManager.GetSeedExchangeStatusAsync();
                    if (seedExchangeStatusResponse.IsSuccessful)
                    {
                        User.SeedExchangeStatus = seedExchangeStatusResponse.Result.SeedExchangeStatus;
                    }
                    else
                    {
                        if (seedExchangeStatusResponse.Status.IsFromHttp)
                        {
                            HandleHttpResponse(seedExchangeStatusResponse.Status.HttpStatus);
                        }
                        else
                        {
                            HandleErrorResponse(seedExchangeStatusResponse.Status.ErrorStatus);
                        }
                    }
                }
            }
            else
            {
                if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }
            }

            // Raised on every path, success or failure, because User may have been changed in
            // place.
            RaisePropertyChanged(nameof(User));
            RaisePropertyChanged(nameof(CanStartWithOldMaterials));

            IsLoading = IsUpdatingUserData = false;
        }
    }
}
