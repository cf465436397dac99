/*
 * Configures TutorialBaseViewModel for seed brilliance by naming the tutorial path, the page that
 * follows and the translated title, main text and proceed text.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedBrilliancePage; its TutorialPath is that page's.
    /// </summary>
    public class SeedBrillianceTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedBrillianceTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Must stay equal to SeedBrilliancePageViewModel.TutorialPath, so change both together.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedbrilliance/";

        /// <summary>
        /// A Prism navigation name, so it must match the name the seed brilliance page is
        /// registered under.
        /// </summary>
        public override string NextPage => "SeedBrilliancePage";

        public override string PageTitle => AppResources.SEED_BRILLIANCE;

        public override string MainText => AppResources.SEED_BRILLIANCE_TEXT1;

        public override string ProceedText => AppResources.SEED_BRILLIANCE_PROCEED;
    }
}
