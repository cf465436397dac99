/*
 * Shows the user's first name, and whether registration is closed, each time the page is navigated
 * to.
 */
using GalbeNor.Model.User;
using Prism.Navigation;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
	public class AlreadyRegisteredPageViewModel : ViewModelBase
	{
		private string _name;
		public string Name
		{
			get => _name;
			set => SetProperty(ref _name, value);
		}

		private bool _registrationClosed;
		public bool RegistrationClosed
		{
			get => _registrationClosed;
			set => SetProperty(ref _registrationClosed, value);
		}

		public AlreadyRegisteredPageViewModel(INavigationService navigationService) : base(navigationService)
		{
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
			if (parameters.ContainsKey("user"))
			{
				Name = parameters.GetValue<User>("user").FirstName;
			}
			// Only the key's presence counts, so any value, even false, marks registration as
			// closed.
			RegistrationClosed = parameters.ContainsKey("registrationClosed");
		}
	}
}
