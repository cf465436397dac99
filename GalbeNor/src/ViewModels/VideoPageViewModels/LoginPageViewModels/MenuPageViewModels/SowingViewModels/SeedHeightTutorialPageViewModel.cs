/*
 * Configures TutorialBaseViewModel for seed height by naming the tutorial path, the page that
 * follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedHeightPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedHeightTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedHeightTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedHeightPageViewModel.TutorialPath, so change both together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedheight/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the seed height page is registered
        /// under.
        /// </summary>
        public override string NextPage => "SeedHeightPage";

        public override string PageTitle => AppResources.SEED_HEIGHT;

        public override string MainText => AppResources.SEED_HEIGHT_TEXT1;

        public override string ProceedText => AppResources.SEED_HEIGHT_PROCEED;
    }
}
