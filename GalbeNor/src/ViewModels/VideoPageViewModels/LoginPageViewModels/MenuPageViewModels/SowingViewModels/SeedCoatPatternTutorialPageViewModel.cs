/*
 * Configures TutorialBaseViewModel for the seed coat pattern by naming the tutorial path, the page
 * that follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedCoatPatternPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedCoatPatternTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedCoatPatternTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedCoatPatternPageViewModel.TutorialPath, so change both together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedcoatpattern/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the pattern page is registered under.
        /// </summary>
        public override string NextPage => "SeedCoatPatternPage";

        public override string PageTitle => AppResources.SEED_COAT_PATTERN;

        public override string MainText => AppResources.SEED_COAT_PATTERN_TEXT1;

        public override string ProceedText => AppResources.SEED_COAT_PATTERN_PROCEED;
    }
}
