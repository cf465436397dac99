/*
 * Gives the seed-width tutorial page its texts, its tutorial path and the page that follows it,
 * while the navigation itself comes from TutorialBaseViewModel.
 */
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class SeedWidthTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedWidthTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// Same path as SeedWidthPageViewModel, so both pages point at one tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/seedwidth/";

        /// <summary>
        /// Page name that GoNextCommand passes to NavigateAsync when the user proceeds.
        /// </summary>
        public override string NextPage => "SeedWidthPage";

        public override string PageTitle => AppResources.SEED_WIDTH;

        public override string MainText => AppResources.SEED_WIDTH_TEXT1;

        public override string ProceedText => AppResources.SEED_WIDTH_PROCEED;
    }
}
