/*
 * Gives the shared tutorial base the fixed title, texts and next page for the My Preferences intro
 * screen, which leads to MyPreferencesTraitsPage where the trait ranks are entered.
 */
using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class MyPreferencesTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="MyPreferencesTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public MyPreferencesTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// Null, unlike the other tutorial pages, which each give a path.
        /// </summary>
        public override string TutorialPath => null;
        public override string NextPage => "MyPreferencesTraitsPage";
        public override string PageTitle => AppResources.MY_PREFERENCES_TITLE;
        public override string MainText => AppResources.MY_PREFERENCES_TEXT;
        public override string ProceedText => AppResources.MY_PREFERENCES_PROCEED;
    }
}
