/*
 * Configures TutorialBaseViewModel for the seed coat ground colour by naming the tutorial path,
 * the page that follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedCoatGroundColorPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedCoatGroundColorTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedCoatGroundColorTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedCoatGroundColorPageViewModel.TutorialPath, so change both
        /// together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedcoatgroundcolor/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the ground colour page is registered
        /// under.
        /// </summary>
        public override string NextPage => "SeedCoatGroundColorPage";

        public override string PageTitle => AppResources.SEED_COAT_GROUND_COLOR;

        public override string MainText => AppResources.SEED_COAT_GROUND_COLOR_TEXT1;

        public override string ProceedText => AppResources.SEED_COAT_GROUND_COLOR_PROCEED;
    }
}
