/*
 * Tutorial screen shown before the flowering maximum page; it supplies the tutorial path, title,
 * main text, proceed text and the FloweringMaximumPage navigation key.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FloweringMaximumTutorialPageViewModel : TutorialBaseViewModel
    {
        public FloweringMaximumTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        /// <summary>
        /// Same path as FloweringMaximumPageViewModel.TutorialPath, so both screens point at one
        /// tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/floweringmaximum/";

        public override string NextPage => "FloweringMaximumPage";

        public override string PageTitle => AppResources.FLOWERING_MAX;

        public override string MainText => AppResources.FLOWERING_MAX_TEXT1;

        public override string ProceedText => AppResources.FLOWERING_MAX_PROCEED;
    }
}
