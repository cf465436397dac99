/*
 * Sends a message from the contact form and opens the account deletion page. Initialize keeps the
 * user passed as "user". SendCommand runs ContactUsAsync, which checks that both fields have text
 * and posts a Message with the subject, the text and that user's email. It then shows a success
 * alert, or passes the failure to HandleErrorResponse or HandleHttpResponse. DeleteUserCommand
 * gives ServerDataManager.DeleteAccountUrl to the platform launcher, which opens it outside the
 * app.
 */
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// Sends a message to the organisers from the user's email, and opens the account deletion page
    /// in the browser.
    /// </summary>
    public class ContactUsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Null when no "user" parameter was passed; the message is then sent with a null Email.
        /// </summary>
        User _user;

        string _subject;
        public string Subject
        {
            get => _subject;
            set => SetProperty(ref _subject, value);
        }

        string _text;
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public DelegateCommand SendCommand
        {
            get;
            private set;
        }

        public DelegateCommand DeleteUserCommand => new DelegateCommand(async () =>
        {
            await Launcher.OpenAsync(ServerDataManager.DeleteAccountUrl);
        });

        public ContactUsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            SendCommand = new DelegateCommand(ContactUsAsync);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue("user", out _user);
        }

        /// <summary>
        /// Runs as the send command's action. IsBusy stays set until the result dialog is closed,
        /// so a second tap during the send or the alert returns at once.
        /// </summary>
        async void ContactUsAsync()
        {
            if (IsBusy)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(Subject) || string.IsNullOrWhiteSpace(Text))
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.CONTACTUS_FILLFIELD_TEXT, AppResources.OK_TEXT);
                return;
            }

            // IsLoading is cleared as soon as the reply arrives, before any dialog, while IsBusy
            // is cleared only at the end.
            IsBusy = IsLoading = true;
            var response = await App.ServerDataManager.ContactUsAsync(new Message { Subject = Subject, Text = Text, Email = _user?.Email });
            IsLoading = false;

            if (response.IsSuccessful)
            {
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
            }
            else if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
            IsBusy = false;
        }
    }
}
