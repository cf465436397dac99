/*
 * Supplies the fixed texts of the tutorial step that comes before SeedMassPage: title, main text
 * and proceed label come from AppResources, NextPage names SeedMassPage, and TutorialPath returns
 * null, so this step gives no online tutorial path.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedMassPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedMassTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedMassTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => null;

        public override string NextPage => "SeedMassPage";

        public override string PageTitle => AppResources.TOTAL_SEED_MASS;

        public override string MainText => AppResources.TOTAL_SEED_MASS_TEXT1;

        public override string ProceedText => AppResources.TOTAL_SEED_MASS_PROCEED;
    }
}
