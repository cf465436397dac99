/*
 * Supplies the fixed texts of the tutorial step that comes before SeedNumberPage: title, main text
 * and proceed label from AppResources, and NextPage naming that page.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Tutorial step in front of SeedNumberPage; its TutorialPath is that page's.
    /// </summary>
    public class SeedNumberTutorialPageViewModel : TutorialBaseViewModel
    {
        public SeedNumberTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Null, the same value SeedNumberPageViewModel returns, so neither step has an online
        /// tutorial path.
        /// </summary>
        public override string TutorialPath => null;

        public override string NextPage => "SeedNumberPage";

        public override string PageTitle => AppResources.SEED_NUMBER;

        public override string MainText => AppResources.SEED_NUMBER_TEXT1;

        public override string ProceedText => AppResources.SEED_NUMBER_PROCEED;
    }
}
