/*
 * Backs the skill level introduction page. Initialize stores the user from the navigation
 * parameters and sets Url to the intro tutorial in the installed UI language. NavigationCommand
 * opens whichever page name the view passes, with the user attached. The IsBusy guard lets only
 * one navigation run at a time.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    using System.Globalization;
    #endregion

    public class SkillLevelIntroPageViewModel : ViewModelBase
    {
        private User _user;
        private string _url;

        #region -- Public properties --

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                // The target is the page name bound as the command parameter in the view, not a
                // fixed page.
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

        public SkillLevelIntroPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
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

            // Uses the installed UI culture's two-letter code, for example "es" on a Spanish
            // install.
            Url = $"https://api.sowing.example/prod/sowing/data/tutorial/skilllevelintro/{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}";
        }
    }
}
