using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for Plant Growth tutorial page.
    /// </summary>
    public class PlantGrowthTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="PlantGrowthTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PlantGrowthTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the PlantGrowthTutorialPage.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/growth/";
        /// <summary>
        /// Navigation key of the growth data page. It must match its registered name. This page's
        /// title uses a different resource from the data page.
        /// </summary>
        public override string NextPage => "PlantGrowthPage";
        public override string PageTitle => AppResources.PLANT_GROWTH_HABIT;
        public override string MainText => AppResources.GROWTH_TEXT1;
        public override string ProceedText => AppResources.GROWTH_PROCEED;
    }
}
