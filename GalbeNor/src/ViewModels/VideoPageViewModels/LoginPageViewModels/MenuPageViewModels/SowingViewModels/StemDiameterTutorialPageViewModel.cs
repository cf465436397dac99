/*
 * Gives the stem-diameter tutorial page its texts, its tutorial path and the page that follows it,
 * on top of TutorialBaseViewModel.
 */
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Has no access modifier, so the class is internal to its assembly.
    /// </summary>
    class StemDiameterTutorialPageViewModel : TutorialBaseViewModel
    {
        public StemDiameterTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// Same path as StemDiameterPageViewModel, so both open one tutorial.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/stemdiameter/";

        public override string NextPage => "StemDiameterPage";

        public override string PageTitle => AppResources.STEM_DIAMETER;

        public override string MainText => AppResources.STEM_DIAMETER_INSTRUCTIONS;

        public override string ProceedText => AppResources.STEM_DIAMETER_PROCEED;
    }
}
