/*
 * Keeps the user from the navigation parameters and hands it on, under "user", to any page the pod
 * ripening menu opens through NavigationCommand.
 */
using System;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class PodRipeningMenuPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }


        /// <summary>
        /// The page name arrives as the command parameter; IsBusy stays set until NavigateAsync
        /// completes, so repeated taps are ignored.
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

        public PodRipeningMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }


        /// <summary>
        /// Stores the passed instance directly; without a "user" parameter User remains null and
        /// null is what gets forwarded.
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
