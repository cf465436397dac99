/*
 * Configures TutorialBaseViewModel for seed length by naming the tutorial path, the page that
 * follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedLengthPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedLengthTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedLengthTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedLengthPageViewModel.TutorialPath, so change both together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedlength/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the seed length page is registered
        /// under.
        /// </summary>
        public override string NextPage => "SeedLengthPage";

        public override string PageTitle => AppResources.SEED_LENGTH;

        public override string MainText => AppResources.SEED_LENGTH_TEXT1;

        public override string ProceedText => AppResources.SEED_LENGTH_PROCEED;
    }
}
