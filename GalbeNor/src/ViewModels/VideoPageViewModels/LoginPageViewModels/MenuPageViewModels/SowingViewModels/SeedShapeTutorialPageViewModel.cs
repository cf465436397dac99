/*
 * Supplies the fixed texts of the tutorial step that comes before SeedShapePage: title, main text
 * and proceed label from AppResources, and NextPage naming that page.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedShapePage; its TutorialPath is that page's.
    /// </summary>
    public class SeedShapeTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedShapeTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Equal to SeedShapePageViewModel's path, trailing slash included.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedshape/";

        public override string NextPage => "SeedShapePage";

        public override string PageTitle => AppResources.SEED_SHAPE;

        public override string MainText => AppResources.SEED_SHAPE_TEXT1;

        public override string ProceedText => AppResources.SEED_SHAPE_PROCEED;
    }
}
