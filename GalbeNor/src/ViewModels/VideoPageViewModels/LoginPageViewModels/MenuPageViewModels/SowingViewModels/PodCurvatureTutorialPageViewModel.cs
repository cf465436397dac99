using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the pod curvature tutorial page.
    /// </summary>
    public class PodCurvatureTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodCurvatureTutorialPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodCurvatureTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the path to the tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcurvature/";

        /// <summary>
        /// Gets the next page.
        /// </summary>
        public override string NextPage => "PodCurvaturePage";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_CURVATURE;

        /// <summary>
        /// Gets the main text of the page.
        /// </summary>
        public override string MainText => AppResources.POD_CURVATURE_TEXT1;

        /// <summary>
        /// Gets the text for the proceed button.
        /// </summary>
        public override string ProceedText => AppResources.POD_CURVATURE_PROCEED;
    }
}
