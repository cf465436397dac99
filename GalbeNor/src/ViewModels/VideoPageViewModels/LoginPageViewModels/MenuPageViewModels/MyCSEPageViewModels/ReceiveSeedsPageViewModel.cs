/*
 * Prepares the receive-seeds page. It uses the passed user or, when there is none, builds a
 * minimal user from the server's CSE info, then fills in the seed exchange status before
 * publishing User and the tutorial Url. CanSelectSender is recomputed from User on each
 * assignment, and NavigationCommand forwards User to the page it is given.
 */
using System.Globalization;
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class ReceiveSeedsPageViewModel : ViewModelBase
    {
        private User _user;
        private string _url;
        public User User
        {
            get => _user;
            // Assigning User re-raises CanSelectSender, which reads it.
            set
            {
                SetProperty(ref _user, value);
                RaisePropertyChanged(nameof(CanSelectSender));
            }
        }

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        /// <summary>
        /// True only for a confirmed user in the seed exchange procedure with no exchange status
        /// yet. A null User fails the first comparison and gives false.
        /// </summary>
        public bool CanSelectSender
        {
            get
            {
                if (User?.Status != AcceptedUserStatus.Confirmed)
                {
                    return false;
                }

                if (User?.Procedure != Procedure.SeedExchange)
                {
                    return false;
                }

                if (User?.SeedExchangeStatus != SeedExchangeStatus.NoExchangeStatus)
                {
                    return false;
                }

                return true;
            }
        }

        public DelegateCommand<string> NavigationCommand => new DelegateCommand<string>(
            async (page) =>
            {
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;
                await NavigationService.NavigateAsync(page, ("user", User));

                IsBusy = false;
            });

        public ReceiveSeedsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            User user = null;

            if (!parameters.TryGetValue("user", out user))
            {
                // Null marks that the user must be fetched from the server below.
                user = null;
            }


            if (user == null)
            {
                IsLoading = true;

                var response = await App.ServerDataManager.GetUserCSEInfoAsync();

                if (response.IsSuccessful)
                {
                    // Only Status and Procedure come from this response; SeedExchangeStatus is
                    // filled in the next step.
                    user = new User();
                    user.Status = response.Result.Status;
                    user.Procedure = response.Result.Procedure;
                }
                else
                {
                    if (response.Status.IsFromHttp)
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                    else
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                }

                IsLoading = false;

                // When the fetch fails the method stops here, so User and Url stay unset.
                if (user == null)
                {
                    return;
                }
            }

            // User is either defined or redefined above, then get seed exchange status
            IsLoading = true;
            // Runs for both a passed and a fetched user. A passed user is the caller's own object,
            // so its SeedExchangeStatus is overwritten in place.
            var seedExchangeStatusResponse = await App.ServerDataManager.GetSeedExchangeStatusAsync();
            if (seedExchangeStatusResponse.IsSuccessful)
            {
                user.SeedExchangeStatus = seedExchangeStatusResponse.Result.SeedExchangeStatus;
            }
            else
            {
                // On failure the user keeps its previous SeedExchangeStatus and is still published
                // below.
                if (seedExchangeStatusResponse.Status.IsFromHttp)
                {
                    HandleHttpResponse(seedExchangeStatusResponse.Status.HttpStatus);
                }
                else
                {
                    HandleErrorResponse(seedExchangeStatusResponse.Status.ErrorStatus);
                }
            }

            IsLoading = false;

            // Assigned only after the status request, so CanSelectSender is raised once, with all
            // three values in place.
            User = user;

            // The two-letter code of the installed UI culture is appended, for example "de" on a
            // German install.
            Url = "https://api.seedtrial.example/prod/sowing/data/tutorial/receiveseeds/" + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }
    }
}
