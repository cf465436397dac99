/*
 * Keeps the user received through navigation and passes it, under the "user" key, to whichever
 * page name the NavigationCommand receives. Taps are ignored while a navigation is in progress.
 */
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class EmergenceMenuPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                // The command parameter is used as the Prism navigation URI as it stands.
                return new DelegateCommand<string>(async page =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;
                    await NavigationService.NavigateAsync(page,
                        ("user", User));
                    IsBusy = false;
                });
            }
        }

        public EmergenceMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Without a "user" parameter, User keeps its previous value, possibly null, and that
            // value is what NavigationCommand passes on.
            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
            }
        }
    }
}
