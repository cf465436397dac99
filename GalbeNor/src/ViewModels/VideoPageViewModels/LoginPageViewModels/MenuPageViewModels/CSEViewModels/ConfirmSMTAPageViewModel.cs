/*
 * Shows a user whose status is Assigned the summary text returned by GetSMTASummaryAsync and
 * records their confirmation. OnNavigatedTo loads the user's CSE details and then the summary, one
 * after the other; any failure stops the sequence and leaves IsConfirming false. SendCommand sends
 * the AssignedMaterial of the loaded details, marks the user Done and resets navigation to the
 * news page.
 */
using System;
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    public class ConfirmSMTAPageViewModel : ViewModelBase
    {
        #region --- Fields ---
        User _user;
        AcceptedUser _acceptedUser;
        bool _isConfirming;
        #endregion
        #region --- Public properties ---
        public AcceptedUser AcceptedUser
        {
            get => _acceptedUser;
            set => SetProperty(ref _acceptedUser, value);
        }
        public bool IsConfirming
        {
            get => _isConfirming;
            set => SetProperty(ref _isConfirming, value);
        }
        public DelegateCommand SendCommand { get; private set; }
        public string _summary;
        public string Summary
        {
            get => _summary;
            set => SetProperty(ref _summary, value);
        }
        #endregion
        #region --- Constructor ---
        public ConfirmSMTAPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            SendCommand = new DelegateCommand(ExecuteSendCommand);
        }

        #endregion
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");

                // Users in any other status, and calls without a user, leave the page untouched
                // and make no request.
                if (_user.Status == AcceptedUserStatus.Assigned)
                {
                    // IsLoading stays true across both requests. It is cleared on every exit path:
                    // after either failure or after both succeed.
                    IsLoading = true;

                    ServerResponse<AcceptedUser> response = await App.ServerDataManager.GetUserCSEInfoAsync();
                    if (response.IsSuccessful)
                    {
                        AcceptedUser = response.Result;
                    }
                    else
                    {
                        IsLoading = false;
                        if (response.Status.IsFromError)
                        {
                            HandleErrorResponse(response.Status.ErrorStatus);
                            return;
                        }
                        else
                        {
                            HandleHttpResponse(response.Status.HttpStatus);
                            return;
                        }
                    }

                    // This request runs only after the details have loaded, so Summary is set only
                    // when AcceptedUser is also present.
                    ServerResponse<string> summaryResponse = await App.ServerDataManager.GetSMTASummaryAsync();
                    if (summaryResponse.IsSuccessful)
                    {
                        Summary = summaryResponse.Result;
                    }
                    else
                    {
                        IsLoading = false;
                        if (summaryResponse.Status.IsFromError)
                        {
                            HandleErrorResponse(summaryResponse.Status.ErrorStatus);
                            return;
                        }
                        else
                        {
                            HandleHttpResponse(summaryResponse.Status.HttpStatus);
                            return;
                        }
                    }

                    // IsConfirming is raised only here, after both responses have succeeded.
                    IsConfirming = true;
                    IsLoading = false;
                }
            }
        }

        /// <summary>
        /// Reads AcceptedUser, which only a successful OnNavigatedTo sets. The server receives the
        /// assigned material, not the whole record.
        /// </summary>
        private async void ExecuteSendCommand()
        {
            IsLoading = true;
            ServerResponse response = await App.ServerDataManager.ConfirmSMTAAsync(AcceptedUser.AssignedMaterial);
            IsLoading = false;

            if (response.IsSuccessful)
            {
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, "", AppResources.OK_TEXT);

                // The status becomes Done locally, and the absolute route replaces the stack with
                // the news page, passing it the updated user.
                _user.Status = AcceptedUserStatus.Done;

                IsBusy = true;
                NavigationParameters mainParameters = new NavigationParameters()
                {
                    { "user", _user }
                };
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", mainParameters);
            }
            else if (response.Status.IsFromError)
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
