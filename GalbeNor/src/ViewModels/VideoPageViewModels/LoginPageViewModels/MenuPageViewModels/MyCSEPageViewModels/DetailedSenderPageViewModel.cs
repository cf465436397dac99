/*
 * Shows one sender and the materials they offer, and lets the user select that sender for a seed
 * exchange. Initialize caches the confirmation dialog texts, stores the user, and fetches the
 * sender's materials from the server. Sender is set only when that fetch succeeds.
 * SelectUserCommand needs Sender and a confirmed dialog before it sends the selection. On success
 * it shows a message and resets navigation to the news page, while a 410 Gone reply is reported as
 * an already pending request.
 */
using System;
using System.Net;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Device = Xamarin.Forms.Device;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class DetailedSenderPageViewModel : ViewModelBase
    {
        private User _user;
        private Sender _sender;
        private SeedExchangeMaterial _material;
        /// <summary>
        /// These four strings are filled from resources in Initialize and stay null before it runs.
        /// </summary>
        private string _displayQuestion;
        private string _displayText;
        private string _displayYes;
        private string _displayNo;
        /// <summary>
        /// Holds the dialog service that is also handed to the base constructor; it is used here
        /// for the yes/no confirmation.
        /// </summary>
        Prism.Services.IPageDialogService _dialogService;

        public Sender Sender
        {
            get => _sender;
            set => SetProperty(ref _sender, value);
        }
        public SeedExchangeMaterial Material
        {
            get => _material;
            set => SetProperty(ref _material, value);
        }

        public DelegateCommand SelectUserCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }
                    // Both flags are raised together here and lowered together at the end of the
                    // command.
                    IsBusy = IsLoading = true;
                    // Short-circuit: with no Sender, no dialog is shown and nothing is sent.
                    // Answering no also skips the request. Sender stays null when the materials
                    // fetch failed, so the command then does nothing.
                    if (Sender != null && await _dialogService.DisplayAlertAsync(_displayQuestion, _displayText, _displayYes, _displayNo))
                    {
                        var response = await App.ServerDataManager.SelectUserForExchangeAsync(Sender.Id);
                        if (response.IsSuccessful)
                        {
                            await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                            // In Prism, a URI starting with "/" is absolute navigation, which
                            // replaces the whole navigation stack rather than pushing onto it.
                            await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", ("user", _user));
                        }
                        else if (response.Status.HttpStatus == HttpStatusCode.Gone)
                        { // Already has a pending/current request
                            await DialogService.DisplayAlertAsync(AppResources.SEED_EXCHANGE_DOUBLE_REQUEST_ERROR, AppResources.SEED_EXCHANGE_DOUBLE_REQUEST_ERROR_TEXT, AppResources.OK_TEXT);
                        }
                        else if(response.Status.IsFromHttp)
                            HandleHttpResponse(response.Status.HttpStatus);
                        else
                            HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    // Runs whether or not the dialog was confirmed or the request succeeded.
                    IsBusy = IsLoading = false;
                });
            }
        }

        public DetailedSenderPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
            _dialogService = pageDialogService;
        }

        /// <summary>
        /// Because this is async void, Initialize returns to its caller before the fetch completes.
        /// Sender and Material appear later through change notifications, with IsLoading covering
        /// the wait.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            _displayQuestion = AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_QUESTION;
            _displayText = AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_TEXT;
            _displayYes = AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_YES;
            _displayNo = AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_NO;
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
            IsLoading = true;
            // Without a "sender" parameter, nothing is fetched and IsLoading drops straight back
            // to false.
            if (parameters.TryGetValue("sender", out Sender sender))
            {
                var response = await App.ServerDataManager.GetMaterialsAsync(sender.Id);
                if (response.IsSuccessful)
                {
                    // Assigned only on success; this is what enables SelectUserCommand.
                    Sender = sender;
                    Material = response.Result;
                }
                else if (response.Status.IsFromHttp)
                    HandleHttpResponse(response.Status.HttpStatus);
                else
                    HandleErrorResponse(response.Status.ErrorStatus);
            }
            IsLoading = false;
        }
    }
}
