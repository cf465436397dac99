using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;
using GalbeNor.Model;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="DataSendingBaseViewModel"/> for the Leaf Color Anthocyanin data sending page.
    /// </summary>
    public class LeafColorAnthocyaninPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="LeafColorAnthocyaninPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public LeafColorAnthocyaninPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the properties of the Leaf Color Anthocyanin page.
        /// </summary>
        public override string PageTitle => AppResources.LEAF_COLOR_ANTHOCYANIN;
        /// <summary>
        /// TutorialPath is shared with the anthocyanin tutorial page, so the data page and the
        /// tutorial open the same tutorial.
        /// </summary>
        public override string InstructionText => AppResources.LEAF_COLOR_ANTHOCYANIN_TEXT1;
        public override string TutorialPath => "/sowing/data/tutorial/leafcoloranthocyanin/";

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the supplied <paramref name="data"/> for only Leaf Color Anthocyanin fields.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Data only containing Leaf Color Anthocyanin fields.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Builds a new SowingData with only the anthocyanin colours and images set. All other
            // fields stay at their defaults.
            return new SowingData
            {
                LeafColorAnthocyaninColors = data.LeafColorAnthocyaninColors,
                LeafColorAnthocyaninImages = data.LeafColorAnthocyaninImages
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for validating a supplied <see cref="DataRowVM"/>.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataSendingBaseViewModel.DataRowVM row)
        {
            // Non-editable rows are accepted without looking at their fields.
            if (!row.Editable)
                return true;
            // An image alone or a colour alone is enough. The row fails only if both are null,
            // empty or whitespace.
            if (string.IsNullOrWhiteSpace(row.LeafColorAnthocyaninImage) &&
                string.IsNullOrWhiteSpace(row.LeafColorAnthocyaninColor))
                return false;
            return true;
        }
    }
}
