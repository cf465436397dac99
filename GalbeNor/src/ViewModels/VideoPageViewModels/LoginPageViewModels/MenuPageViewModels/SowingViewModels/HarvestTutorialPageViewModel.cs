using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// TutorialBaseViewModel for the Harvest tutorial page.
    /// </summary>
    public class HarvestTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="HarvestTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public HarvestTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {

        }

        /// <summary>
        /// Overriden property for HarvestTutorialPage tutorial path.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/harvest/";

        /// <summary>
        /// Overriden property for HarvestTutorialPage next page.
        /// </summary>
        public override string NextPage => "HarvestPage";

        /// <summary>
        /// Overriden property for HarvestTutorialPage page title.
        /// </summary>
        public override string PageTitle => AppResources.DAYS_TILL_HARVEST;

        /// <summary>
        /// Overriden property for HarvestTutorialPage main text.
        /// </summary>
        public override string MainText => AppResources.DAYS_TILL_HARVEST_TEXT1;

        /// <summary>
        /// Overriden property for HarvestTutorialPage proceed text.
        /// </summary>
        public override string ProceedText => AppResources.DAYS_TILL_HARVEST_PROCEED;
    }
}
