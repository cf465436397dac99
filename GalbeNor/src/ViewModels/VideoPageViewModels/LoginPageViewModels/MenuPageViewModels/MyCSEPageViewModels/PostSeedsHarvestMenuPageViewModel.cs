/*
 * Stores the user handed over by navigation and passes it on, under "user", to the page that the
 * post seeds harvest menu's NavigationCommand receives as its parameter.
 */
using System;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class PostSeedsHarvestMenuPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        /// <summary>
        /// IsBusy is held until the awaited navigation finishes, so a second tap is ignored. A
        /// fresh command is built on each read.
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





        public PostSeedsHarvestMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        /// <summary>
        /// Keeps the same user instance the caller passed. With no "user" parameter, null is stored
        /// and later forwarded.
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
