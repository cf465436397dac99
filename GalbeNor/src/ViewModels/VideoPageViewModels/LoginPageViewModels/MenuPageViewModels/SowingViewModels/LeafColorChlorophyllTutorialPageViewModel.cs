using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for the Leaf Color Chlorophyll tutorial page.
    /// </summary>
    public class LeafColorChlorophyllTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="LeafColorChlorophyllTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public LeafColorChlorophyllTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the Tutorial Page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/leafcolorchlorophyll/";
        /// <summary>
        /// Navigation key of the chlorophyll data page. It must match that page's registered name.
        /// TutorialPath matches the data page's path, so the two pages share one tutorial.
        /// </summary>
        public override string NextPage => "LeafColorChlorophyllPage";
        public override string PageTitle => AppResources.LEAF_COLOR_CHLOROPHYLL;
        public override string MainText => AppResources.LEAF_COLOR_CHLOROPHYLL_INSTRUCTIONS;
        public override string ProceedText => AppResources.LEAF_COLOR_CHLOROPHYLL_PROCEED;
    }
}
