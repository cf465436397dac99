using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for the Leaf Color Anthocyanin tutorial page.
    /// </summary>
    public class LeafColorAnthocyaninTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="LeafColorAnthocyaninTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public LeafColorAnthocyaninTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the Tutorial Page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/leafcoloranthocyanin/";
        /// <summary>
        /// Navigation key of the anthocyanin data page. It must match that page's registered name.
        /// TutorialPath matches the data page's path, so the two pages share one tutorial.
        /// </summary>
        public override string NextPage => "LeafColorAnthocyaninPage";
        public override string PageTitle => AppResources.LEAF_COLOR_ANTHOCYANIN;
        public override string MainText => AppResources.LEAF_COLOR_ANTHOCYANIN_INSTRUCTIONS;
        public override string ProceedText => AppResources.LEAF_COLOR_ANTHOCYANIN_PROCEED;
    }
}
