using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for the No Flowering tutorial page.
    /// </summary>
    public class NoFloweringTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="NoFloweringTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public NoFloweringTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the NoFloweringTutorialPage.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/noflowering/";
        /// <summary>
        /// Navigation key of the no-flowering data page. It must match its registered name.
        /// TutorialPath is the same string as on that page.
        /// </summary>
        public override string NextPage => "NoFloweringPage";
        public override string PageTitle => AppResources.NO_FLOWERING_TITLE;
        public override string MainText => AppResources.NO_FLOWERING_TEXT;
        public override string ProceedText => AppResources.NO_FLOWERING_PROCEED;
    }
}
