using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for the Hypocotyl Pigmentation tutorial page.
    /// </summary>
    public class HypocotylPigmentationTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="HypocotylPigmentationTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public HypocotylPigmentationTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the Tutorial Page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/hypocotylpigmentation/";
        /// <summary>
        /// Navigation key of the pigmentation data page this tutorial leads to. It must match that
        /// page's registered name. TutorialPath above is the same string as on the data page,
        /// though the title here uses a different resource.
        /// </summary>
        public override string NextPage => "HypocotylPigmentationPage";
        public override string PageTitle => AppResources.HYPOCOTYL_COLOR;
        public override string MainText => AppResources.HYPOCOTYL_INSTRUCTIONS;
        public override string ProceedText => AppResources.HYPOCOTYL_PIGMENTATION_PROCEED;
    }
}
