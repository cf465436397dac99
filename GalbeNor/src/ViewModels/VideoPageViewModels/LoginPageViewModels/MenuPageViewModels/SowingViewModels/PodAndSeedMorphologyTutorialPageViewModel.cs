using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the pod and seed morphology tutorial page.
    /// </summary>
    public class PodAndSeedMorphologyTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodAndSeedMorphologyTutorialPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodAndSeedMorphologyTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the path to the tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podseedphoto/";

        /// <summary>
        /// Gets the next page.
        /// </summary>
        public override string NextPage => "PodAndSeedMorphologyPage";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_AND_SEED_PHOTO;

        /// <summary>
        /// Gets the main text of the page.
        /// </summary>
        public override string MainText => AppResources.POD_AND_SEED_PHOTO_TEXT1;

        /// <summary>
        /// Gets the text for the proceed button.
        /// </summary>
        public override string ProceedText => AppResources.POD_AND_SEED_PHOTO_PROCEED;
    }
}
