/*
 * Holds the user passed in by navigation and forwards it, under the key "user", to whichever page
 * the plant growth menu's NavigationCommand names.
 */
using System;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class PlantGrowthMenuPageViewModel : ViewModelBase
    {
        private User _user;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }


        /// <summary>
        /// IsBusy ignores further taps until navigation returns. The property builds a new command
        /// on each read.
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





        public PlantGrowthMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) :  base(navigationService, pageDialogService)
        {
        }



        /// <summary>
        /// Takes the passed user object as it is, without cloning. With no user parameter User
        /// stays null and is forwarded as null.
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
