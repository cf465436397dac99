/*
 * Lets the user answer a pending seed exchange request. Initialize caches the confirmation texts
 * and reads the user, the request and a login-page flag from the navigation parameters.
 * AcceptCommand and RefuseCommand share one flow: a yes/no confirmation, the server call, two
 * information alerts on success, then an absolute navigation to UpdateSeedExchangePage with the
 * user. They differ only in the confirmation text, the server call and the success message.
 */
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class SeedExchangeRequestsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept in a field, not a bindable property; it is used only as the parameter passed to
        /// UpdateSeedExchangePage.
        /// </summary>
        private User _user;

        private PendingExchangeRequest _request;

        /// <summary>
        /// The request passed under "request"; it stays null when none was given.
        /// </summary>
        public PendingExchangeRequest Request
        {
            get => _request;
            set => SetProperty(ref _request, value);
        }


        /// <summary>
        /// The same dialog service the base class receives; the two commands use this field for all
        /// their dialogs.
        /// </summary>
        private IPageDialogService _dialogService;

        /// <summary>
        /// Cached from AppResources by Initialize and used by the confirmation dialogs of both
        /// commands.
        /// </summary>
        private string _displayQuestion;
        private string _displayText;
        private string _displayTextRefuse;
        private string _displayYes;
        private string _displayNo;

        private bool _fromLoginPage;

        /// <summary>
        /// Set from the "status" parameter, which MyCSEPageViewModel passes as false; it stays
        /// false when the parameter is missing.
        /// </summary>
        public bool FromLoginPage
        {
            get => _fromLoginPage;
            set => SetProperty(ref _fromLoginPage, value);
        }


        public SeedExchangeRequestsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            _dialogService = dialogService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            IsLoading = true;

            base.Initialize(parameters);

            _displayQuestion = Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_QUESTION;
            _displayText = Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_SENDER_TEXT;
            _displayTextRefuse = Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_SENDER_TEXT_REFUSE;
            _displayYes = Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_YES;
            _displayNo = Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_NO;

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            if (parameters.TryGetValue("request", out PendingExchangeRequest request))
            {
                Request = request;
            }

            if (parameters.TryGetValue("status", out bool loginPage))
            {
                FromLoginPage = loginPage;
            }

            IsLoading = false;
        }

        public DelegateCommand AcceptCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            // Both flags stay set while the confirmation is open and through the server call, so a
            // second tap cannot send the answer twice.
            IsBusy = IsLoading = true;

            // Returns true only for the yes button; no skips the server call and just clears the
            // flags.
            var choice = await _dialogService.DisplayAlertAsync(_displayQuestion, _displayText, _displayYes, _displayNo);

            if (choice)
            {
                var response = await App.ServerDataManager.AcceptExchange();

                if (response.IsSuccessful)
                {
                    // Each alert is awaited, so the second appears only after the first is closed,
                    // and navigation follows the second.
                    await _dialogService.DisplayAlertAsync(Resources.Translations.AppResources.SUCCESS_GENERIC_TITLE, Resources.Translations.AppResources.EXCHANGE_DATA_ACCEPTED, Resources.Translations.AppResources.OK_TEXT);
                    await _dialogService.DisplayAlertAsync(Resources.Translations.AppResources.DISPLAY_UPDATE_SEED_AVAILABILITY_AFTER_REQUEST, Resources.Translations.AppResources.DISPLAY_UPDATE_SEED_AVAILABILITY_AFTER_REQUEST_TEXT, Resources.Translations.AppResources.OK_TEXT);
                    // The path starts with "/", so Prism rebuilds the navigation stack from
                    // MenuPage down to UpdateSeedExchangePage instead of pushing onto the current
                    // one.
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage/CSESeedExchangePage/SendingSeedsPage/UpdateSeedExchangePage", ("user", _user));

                }
                else
                {
                    // Failures go to the base handlers according to their origin, and the page
                    // stays open.
                    if (response.Status.IsFromHttp)
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                    else
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                }
            }

            // Reached on every path, including after a successful navigation has completed.
            IsBusy = IsLoading = false;
        }
        );


        public DelegateCommand RefuseCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = IsLoading = true;

            // Uses the refusal text; the question and the buttons are the same as for accepting.
            var choice = await _dialogService.DisplayAlertAsync(_displayQuestion, _displayTextRefuse, _displayYes, _displayNo);

            if (choice)
            {
                var response = await App.ServerDataManager.RefuseExchange();

                if (response.IsSuccessful)
                {
                    await _dialogService.DisplayAlertAsync(Resources.Translations.AppResources.SUCCESS_GENERIC_TITLE, Resources.Translations.AppResources.EXCHANGE_DATA_REFUSED, Resources.Translations.AppResources.OK_TEXT);
                    await _dialogService.DisplayAlertAsync(Resources.Translations.AppResources.DISPLAY_UPDATE_SEED_AVAILABILITY_AFTER_REQUEST, Resources.Translations.AppResources.DISPLAY_UPDATE_SEED_AVAILABILITY_AFTER_REQUEST_TEXT, Resources.Translations.AppResources.OK_TEXT);
                    // Apart from the server call and the success message, every step matches
                    // AcceptCommand, including this destination.
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage/CSESeedExchangePage/SendingSeedsPage/UpdateSeedExchangePage", ("user", _user));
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
            }

            IsBusy = IsLoading = false;
        }
        );
    }
}
