/*
 * Backs the basic skill level page. Initialize keeps the user passed in and sets Url to the basic
 * skill level tutorial in the installed UI language. NavigationCommand opens the page named by the
 * view's command parameter and hands the same user on. IsBusy blocks a second navigation while one
 * is running.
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

    public class SkillLevelBasicPageViewModel : ViewModelBase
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
                // The target page name comes from the view's command parameter, so the view
                // decides where this goes.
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

        public SkillLevelBasicPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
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

            // Ends in the installed UI language code, for example "de" on a German install.
            Url = $"https://api.sowing.example/prod/sowing/data/tutorial/skilllevelbasic/{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}";
        }
    }
}
