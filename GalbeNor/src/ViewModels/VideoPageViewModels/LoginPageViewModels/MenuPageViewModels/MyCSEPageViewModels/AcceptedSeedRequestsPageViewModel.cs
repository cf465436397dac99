/*
 * Loads the seed requests the sender has accepted and opens the details of one. Initialize keeps
 * the user passed as "user", shows its Pid as UserId, fetches the list and sets RequestsAccepted
 * from it. A failure goes to HandleHttpResponse or HandleErrorResponse. A tap runs
 * DetailedRequestsCommand, which fetches the exchange detail by the request's Id and passes it,
 * with the same user, to DetailedSeedRequestPage.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using System.Collections.Generic;
    using GalbeNor.Manager.Server;
    using GalbeNor.Model;
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using P42.Utils;
    using Prism.Services;
    #endregion

    /// <summary>
    /// Lists the seed requests the sender has accepted; a tap opens the details of one.
    /// </summary>
    public class AcceptedSeedRequestsPageViewModel : ViewModelBase
    {
        private User _user;
        private string _userId;
        private List<SeedRequest> _requests;
        /// <summary>
        /// Stays false after a failed load, and after a successful load that has no requests.
        /// </summary>
        private bool _requestsAccepted;

        #region -- Public properties --

        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }

        public List<SeedRequest> Requests
        {
            get => _requests;
            set => SetProperty(ref _requests, value);
        }

        public bool RequestsAccepted
        {
            get => _requestsAccepted;
            set => SetProperty(ref _requestsAccepted, value);
        }

        /// <summary>
        /// The getter builds a new command each time it is read, so the command keeps no state.
        /// IsBusy on the view model is what stops a second tap while a detail load or navigation is
        /// running.
        /// </summary>
        public DelegateCommand<SeedRequest> DetailedRequestsCommand
        {
            get
            {
                return new DelegateCommand<SeedRequest>(async (request) =>
                {
                    if (IsBusy || request == null)
                    {
                        return;
                    }

                    IsBusy = IsLoading = true;

                    ServerResponse<PendingExchangeRequest> response = await App.ServerDataManager.GetExchangeDetail(request.Id);
                    // The loading state ends when the reply arrives, but IsBusy is held through
                    // the navigation or the error dialog and cleared after it.
                    IsLoading = false;

                    if (response.IsSuccessful)
                    {
                        await NavigationService.NavigateAsync("DetailedSeedRequestPage",
                            ("user", _user),
                            ("requestDetails", response.Result));
                    }
                    else if (response.Status.IsFromHttp)
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                    else
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }

                    IsBusy = false;
                });
            }
        }

        #endregion

        public AcceptedSeedRequestsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Without a "user" parameter, _user and UserId stay null, and the detail page then
            // receives a null user.
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
                UserId = user.Pid;
            }

            IsLoading = true;

            ServerResponse<List<SeedRequest>> response = await App.ServerDataManager.GetSenderAcceptedRequests();

            if (response.IsSuccessful)
            {
                Requests = response.Result;
                RequestsAccepted = !Requests.IsNullOrEmpty();
            }
            else if (response.Status.IsFromHttp)
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
            else
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }

            // Cleared on every path, success or failure, once the list or the error handling is
            // done.
            IsLoading = false;
        }
    }
}
