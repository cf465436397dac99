/*
 * Backs the sowing menu. It exposes the user given to Initialize and the current round held by
 * App.ServerDataManager, and offers two commands that pass the user to the next page.
 * NavigationCommand goes to the page the view names, while ChooseLayoutNavigationCommand picks a
 * layout page from the user's status. IsBusy guards both, so only one navigation runs at a time.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using System;
    using GalbeNor.Enumerations;
    using GalbeNor.Model;
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    #endregion

    public class SowingMenuPageViewModel : ViewModelBase
    {
        private User _user;

        #region -- Public properties --

        /// <summary>
        /// Read from App.ServerDataManager on each get, not stored, so it gives the round the
        /// manager holds at that moment; this class raises no change notice for it.
        /// </summary>
        public Round CurrentRound
        {
            get
            {
                return App.ServerDataManager.CurrentRound;
            }
        }

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                return new DelegateCommand<string>(async (page) =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    await NavigationService.NavigateAsync(page, ("user", User));

                    IsBusy = false;
                });
            }
        }

        public DelegateCommand ChooseLayoutNavigationCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    // A user whose layout is already confirmed goes to the page for changing it;
                    // any other status leads to the first layout choice.
                    if (_user.Status == AcceptedUserStatus.LayoutConfirmed)
                    {
                        await NavigationService.NavigateAsync("ChangeChosenLayoutPage", ("user", User));
                    }
                    else
                    {
                        await NavigationService.NavigateAsync("FirstLayoutChoosingPage", ("user", User));
                    }

                    IsBusy = false;
                });
            }
        }

        #endregion

        public SowingMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
            }

        }
    }
}
