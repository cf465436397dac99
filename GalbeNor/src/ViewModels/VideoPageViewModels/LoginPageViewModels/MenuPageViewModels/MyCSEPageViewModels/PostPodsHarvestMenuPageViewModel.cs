/*
 * Receives the user through navigation and passes it, keyed "user", to the page named by each
 * NavigationCommand call on the post pods harvest menu.
 */
using System;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class PostPodsHarvestMenuPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }


        /// <summary>
        /// Taps made while a navigation is running are dropped by the IsBusy check. Each read of
        /// the property returns a new command.
        /// </summary>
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





        public PostPodsHarvestMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }


        /// <summary>
        /// Uses the caller's user object without copying it; if the parameter is missing, User is
        /// null and is passed on as null.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
            }
        }
    }
}
