using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="TutorialBaseViewModel"/> for the Leaf Shape tutorial page.
    /// </summary>
    public class LeafShapeTutorialPageViewModel : TutorialBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="LeafShapeTutorialPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation Service.</param>
        /// <param name="dialogService">Dialog Service.</param>
        public LeafShapeTutorialPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="TutorialBaseViewModel"/> override for the properties of the Tutorial Page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/leafshape/";
        /// <summary>
        /// Navigation key of the leaf shape data page. It must match its registered name.
        /// </summary>
        public override string NextPage => "LeafShapePage";
        public override string PageTitle => AppResources.LEAF_SHAPE;
        /// <summary>
        /// Joins five resources: a blank line after TEXT1 and after TEXT4, and single line breaks
        /// between TEXT2, TEXT3 and TEXT4. Example: "A\n\nB\nC\nD\n\nE".
        /// </summary>
        public override string MainText => AppResources.LEAF_TEXT1 + "\n\n" + AppResources.LEAF_TEXT2 + "\n" + AppResources.LEAF_TEXT3 + "\n" + AppResources.LEAF_TEXT4 + "\n\n" + AppResources.LEAF_TEXT5;
        public override string ProceedText => AppResources.LEAF_PROCEED;
    }
}
