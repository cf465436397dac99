using System.Globalization;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Second layout choice, for an already-made layout of twelve plots: the tapped arrangement
    /// becomes the layout that the two-plots-per-variety page saves.
    /// </summary>
    public class SecondLayoutChoosingPageViewModel : ViewModelBase
    {
        private static readonly string WEBSITE_PATH =
            "https://tutorials.example/prod/sowing/layout/tutorial/";

        private User _user;

        public SecondLayoutChoosingPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            await Launcher.OpenAsync(WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

            IsBusy = false;
        });

        /// <summary>
        /// The parameter is the PlotLayout of the tapped picture; FirstLayoutChoosingPage passes no
        /// layout here, so this page makes it.
        /// </summary>
        public ICommand DispositionCommand => new DelegateCommand<PlotLayout?>(async layout =>
        {
            if (IsBusy || layout == null)
                return;

            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters
            {
                {"user", _user},
                {"layout", new SowingLayout {Layout = layout.Value}}
            };
            await NavigationService.NavigateAsync("TwoPlotsPerVarietyPage", parameters);

            IsBusy = false;
        });

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
        }
    }
}
