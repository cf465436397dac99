/*
 * Gives the seeds tutorial page its texts, its tutorial path and the page that follows it, on top
 * of TutorialBaseViewModel.
 */
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class UseSeedsTutorialPageViewModel : TutorialBaseViewModel
    {
        public UseSeedsTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// The path that TutorialCommand puts between the service base and the language code.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/useseeds/";

        /// <summary>
        /// Page name that GoNextCommand opens; it leads to UseSeedsPageViewModel's page.
        /// </summary>
        public override string NextPage => "UseSeedsPage";

        public override string PageTitle => AppResources.USE_AS_SEEDS_TITLE;

        public override string MainText => AppResources.USE_AS_SEEDS_TEXT;

        public override string ProceedText => AppResources.USE_AS_SEEDS_PROCEED;
    }
}
