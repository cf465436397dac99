/*
 * Keeps the user passed as "user" and sets the page text to SKILL_CHANGE_TEXT1. It offers a
 * command that navigates to the page named by its parameter, handing the same user on.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using GalbeNor.Model.User;
    using GalbeNor.Resources.Translations;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    #endregion

    /// <summary>
    /// Shown instead of the introduction when a skill level is already chosen; the view's button
    /// starts the level pages again, passing the user along.
    /// </summary>
    public class ChangeSkillLevelPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Null when no "user" parameter was given; it is passed on as it is.
        /// </summary>
        private User _user;
        private string _text;

        #region -- Public properties --

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                // A new command is built on each read. IsBusy on the view model blocks a second
                // tap until NavigateAsync returns.
                return new DelegateCommand<string>(async (page) =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    await NavigationService.NavigateAsync(page, ("user", _user));

                    IsBusy = false;
                });
            }
        }

        #endregion

        public ChangeSkillLevelPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            // Set once here; nothing in this class changes it afterwards.
            Text = AppResources.SKILL_CHANGE_TEXT1;
        }
    }
}
