/*
 * Tutorial screen shown before the flower colour page; it gives the shared tutorial base its path,
 * texts and the name of the next page.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FlowerColorTutorialPageViewModel : TutorialBaseViewModel
    {
        public FlowerColorTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/flowercolor/";

        public override string NextPage => "FlowerColorPage";

        public override string PageTitle => AppResources.FLOWER_COLOR;

        /// <summary>
        /// Three translated paragraphs are joined with a blank line between each, so the text reads
        /// TEXT1, empty line, TEXT2, empty line, TEXT3.
        /// </summary>
        public override string MainText => AppResources.FLOWER_COLOR_TEXT1 + "\n\n" + AppResources.FLOWER_COLOR_TEXT2 + "\n\n" +
                                           AppResources.FLOWER_COLOR_TEXT3;

        public override string ProceedText => AppResources.FLOWER_COLOR_PROCEED;
    }
}
