using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the plant health tutorial page.
    /// </summary>
    public class PlantHealthTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PlantHealthTutorialPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PlantHealthTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the path to the tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/planthealth/";

        /// <summary>
        /// Gets the next page.
        /// </summary>
        public override string NextPage => "PlantHealthPage";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.PLANT_HEALTH;

        /// <summary>
        /// Gets the main text of the page.
        /// </summary>
        public override string MainText => AppResources.PLANT_HEALTH_TEXT1;

        /// <summary>
        /// Gets the text for the proceed button.
        /// </summary>
        public override string ProceedText => AppResources.PLANT_HEALTH_PROCEED;
    }
}
