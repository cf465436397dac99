using GalbeNor.Enumerations;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    /// <summary>
    /// Tells a participant where their participation stands while there is nothing for them to do:
    /// the message follows the status of the user passed in.
    /// </summary>
    public class StatusMessagePageViewModel : ViewModelBase
    {
        string _message;

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public StatusMessagePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Confirmed: waiting for the varieties; Assigned: the varieties are on their way. The
            // page is not opened for an Accepted user (ConfirmInfoPage takes them), and any other
            // status has no message.
            switch (parameters.GetValue<User>("user")?.Status)
            {
                case AcceptedUserStatus.Confirmed:
                    Message = $"{AppResources.STATUSMESSAGE_CONGRATULATIONS} {AppResources.STATUSMESSAGE_CONFIRMED_TEXT}";
                    break;
                case AcceptedUserStatus.Assigned:
                    Message = AppResources.STATUSMESSAGE_ASSIGNED_TEXT;
                    break;
            }
        }
    }
}
