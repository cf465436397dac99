/*
 * Chooses the registration status text from a "status" navigation parameter. A missing parameter
 * is shown as registration closed. NotStarted and NotRegistered share the unregistered text.
 */
using GalbeNor.Enumerations;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
	public class StatusRegistrationPageViewModel : ViewModelBase
	{
		private string _statusText;
		public string StatusText
		{
			get => _statusText;
			set => SetProperty(ref _statusText, value);
		}

		public StatusRegistrationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
		{
		}

		public override void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			if (parameters.TryGetValue("status", out CSERegistrationStatus response))
			{
				switch (response)
				{
					case CSERegistrationStatus.NotStarted:
					case CSERegistrationStatus.NotRegistered:
						StatusText = AppResources.CSE_STATUS_UNREGISTERED;
						break;

					case CSERegistrationStatus.RegisteredNew:
						StatusText = AppResources.CSE_STATUS_NEW;
						break;

					case CSERegistrationStatus.RegisteredOld:
						StatusText = AppResources.CSE_STATUS_OLD;
						break;

					case CSERegistrationStatus.Revoked:
						StatusText = AppResources.CSE_STATUS_REVOKED;
						break;

					// An unlisted status value leaves StatusText unchanged, so it stays null.
					default: break;
				}
			}
			else
			{
				StatusText = AppResources.CSE_STATUS_CLOSED;
			}
		}
	}
}
