/*
 * Supplies the fixed texts of the tutorial step that comes before SeedVeiningPage: title, main
 * text and proceed label from AppResources, and NextPage naming that page.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedVeiningPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedVeiningTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedVeiningTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Equal to SeedVeiningPageViewModel's path, trailing slash included, unlike the null paths
        /// of the seed-number and seed-mass steps.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedveining/";

        public override string NextPage => "SeedVeiningPage";

        public override string PageTitle => AppResources.SEED_VEINING;

        public override string MainText => AppResources.SEED_VEINING_TEXT1;

        public override string ProceedText => AppResources.SEED_VEINING_PROCEED;
    }
}
