/*
 * Tutorial screen shown before the flowering start page; it supplies the tutorial path, title,
 * main text, proceed text and the FloweringStartPage navigation key.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FloweringStartTutorialPageViewModel : TutorialBaseViewModel
    {
        public FloweringStartTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        /// <summary>
        /// Same path as FloweringStartPageViewModel.TutorialPath, so both screens point at one
        /// tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/floweringstart/";

        public override string NextPage => "FloweringStartPage";

        public override string PageTitle => AppResources.FLOWERING_START_TIME;

        public override string MainText => AppResources.FLOWERING_START_TEXT1;

        public override string ProceedText => AppResources.FLOWERING_START_PROCEED;
    }
}
