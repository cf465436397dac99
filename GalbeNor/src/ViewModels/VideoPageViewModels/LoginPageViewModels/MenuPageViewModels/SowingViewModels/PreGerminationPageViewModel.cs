/*
 * Lets the user open a web tutorial or record whether the sowing was pre-germinated, then moves on
 * to the transplantation page. Initialize stores the user received on navigation, and
 * TransplantationCommand forwards it unchanged. Both commands check and set IsBusy, so a second
 * tap while navigation is running does nothing.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class PreGerminationPageViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Set only when the incoming parameters contain "user"; otherwise it stays null and null
        /// is passed to TransplantationPage.
        /// </summary>
        private User _user;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the command that takes us to the tutorial.
        /// </summary>
        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (!IsBusy)
            {
                IsBusy = true;

                // The URL ends in the installed UI culture's two-letter language code, for example
                // "es" on a Spanish-language device, so the tutorial is shown in that language;
                // "arrow" is passed explicitly as null.
                var navParams = new NavigationParameters
                {
                    { "url", $"https://tutorials.example/prod/sowing/data/tutorial/pregermination/{CultureInfo.InstalledUICulture.TwoLetterISOLanguageName}" },
                    { "title", AppResources.TUTORIAL },
                    { "arrow", null }
                };
                await NavigationService.NavigateAsync($"WebViewPage", navParams);

                IsBusy = false;
            }
        });

        /// <summary>
        /// Gets the command which sets the transplanted boolean and navigates to the next page.
        /// </summary>
        public ICommand TransplantationCommand => new DelegateCommand<string>(async (operation) =>
        {
            // A null or blank operation is ignored. "0" sets SowingPregermentation to true, and
            // any other value, such as "1", sets it to false.
            if (!IsBusy && !string.IsNullOrWhiteSpace(operation))
            {
                IsBusy = true;

                // Starts a new SowingData that holds only the pre-germination flag, which later
                // pages receive and add to.
                var navParams = new NavigationParameters
                {
                    { "user", _user},
                    { "sowingData", new SowingData{ SowingPregermentation = operation == "0" } }
                };

                await NavigationService.NavigateAsync($"TransplantationPage", navParams);

                IsBusy = false;
            }
        });
        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="PreGerminationPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PreGerminationPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the view-model.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // TryGetValue only accepts the value if it is a User; a value of another type leaves
            // _user unchanged.
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
        }

        #endregion
    }
}
