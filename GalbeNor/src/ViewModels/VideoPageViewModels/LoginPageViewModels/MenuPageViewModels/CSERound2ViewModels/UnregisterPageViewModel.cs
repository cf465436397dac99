/*
 * Revokes the current registration on the server when the user confirms. On success it shows an
 * alert and resets navigation to the news page, passing on the user received in Initialize.
 * Failures go to the shared error or HTTP handlers.
 */
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Windows.Input;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
	public class UnregisterPageViewModel : ViewModelBase
	{
		private User _user;
		public ICommand UnregisterCommand => new DelegateCommand(async () =>
		{
			// The busy guard stops repeat taps from sending a second revoke request.
			if (IsBusy)
				return;

			IsLoading = IsBusy = true;
			var response = await App.ServerDataManager.RevokeRegistrationAsync();
			if (response.IsSuccessful)
			{
				await DialogService.DisplayAlertAsync(
					AppResources.SUCCESS_GENERIC_TITLE, 
					AppResources.CSE_UNREGISTER_POPUP,
					AppResources.OK_TEXT);

				var param = new NavigationParameters
				{
					{ "user", _user }
				};

				// The absolute URI replaces the stack, so the user cannot go back to this page.
				await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", param);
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
			// Reached after both success and failure. An exception thrown by the awaited calls
			// would skip this reset.
			IsLoading = IsBusy = false;
		});

		public UnregisterPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
		{
		}

		public override void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			
			if (parameters.ContainsKey("user"))
			{
				_user = parameters.GetValue<User>("user");
			}
		}
	}
}
