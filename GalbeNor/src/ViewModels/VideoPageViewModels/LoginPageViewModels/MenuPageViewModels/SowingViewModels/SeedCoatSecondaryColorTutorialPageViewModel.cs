/*
 * Configures TutorialBaseViewModel for the secondary seed coat colour by naming the tutorial path,
 * the page that follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedCoatSecondaryColorPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedCoatSecondaryColorTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedCoatSecondaryColorTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedCoatSecondaryColorPageViewModel.TutorialPath, so change both
        /// together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedcoatsecondarycolor/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the secondary colour page is
        /// registered under.
        /// </summary>
        public override string NextPage => "SeedCoatSecondaryColorPage";

        public override string PageTitle => AppResources.SEED_COAT_SECONDARY_COLOR;

        public override string MainText => AppResources.SEED_COAT_SECONDARY_COLOR_TEXT1;

        public override string ProceedText => AppResources.SEED_COAT_SECONDARY_COLOR_PROCEED;
    }
}
