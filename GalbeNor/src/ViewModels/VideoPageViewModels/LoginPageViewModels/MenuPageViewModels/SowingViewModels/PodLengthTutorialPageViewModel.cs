using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the pod length tutorial page.
    /// </summary>
    public class PodLengthTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodLengthTutorialPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodLengthTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the path to the tutorial.
        /// </summary>
        public override string TutorialPath => null;

        /// <summary>
        /// Gets the next page.
        /// </summary>
        public override string NextPage => "PodLengthPage";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_LENGTH;

        /// <summary>
        /// Gets the main text of the page.
        /// </summary>
        public override string MainText => AppResources.POD_LENGTH_TEXT1;

        /// <summary>
        /// Gets the text for the proceed button.
        /// </summary>
        public override string ProceedText => AppResources.POD_LENGTH_PROCEED;
    }
}
