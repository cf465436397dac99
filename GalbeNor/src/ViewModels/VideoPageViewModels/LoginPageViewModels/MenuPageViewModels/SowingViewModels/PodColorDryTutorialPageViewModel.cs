using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the pod color dry tutorial page.
    /// </summary>
    public class PodColorDryTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodColorDryTutorialPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodColorDryTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the path to the tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcolordry/";

        /// <summary>
        /// Gets the next page.
        /// </summary>
        public override string NextPage => "PodColorDryPage";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_COLOR_DRY;

        /// <summary>
        /// Gets the main text of the page.
        /// </summary>
        public override string MainText => AppResources.POD_COLOR_DRY_TEXT1;

        /// <summary>
        /// Gets the text for the proceed button.
        /// </summary>
        public override string ProceedText => AppResources.POD_COLOR_DRY_PROCEED;
    }
}
