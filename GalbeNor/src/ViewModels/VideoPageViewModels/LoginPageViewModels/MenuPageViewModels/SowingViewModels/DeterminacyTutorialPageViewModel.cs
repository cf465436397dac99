/*
 * Tutorial screen shown before the determinacy page. It gives the shared tutorial base its path,
 * title, texts and the name of the page to open next.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class DeterminacyTutorialPageViewModel : TutorialBaseViewModel
    {
        public DeterminacyTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/determinacy/";

        /// <summary>
        /// Navigation key of the page this tutorial leads to; the tutorial path matches the one
        /// DeterminacyPageViewModel uses.
        /// </summary>
        public override string NextPage => "DeterminacyPage";

        public override string PageTitle => AppResources.DETERMINACY_PLANT;

        public override string MainText => AppResources.DETERMINACY_TEXT1;

        public override string ProceedText => AppResources.DETERMINACY_PROCEED;
    }
}
