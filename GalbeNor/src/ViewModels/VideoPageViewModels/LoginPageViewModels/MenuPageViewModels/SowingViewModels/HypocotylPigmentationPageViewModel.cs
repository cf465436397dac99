using Prism.Navigation;
using Prism.Services;

using GalbeNor.Resources.Translations;
using GalbeNor.Model;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="DataSendingBaseViewModel"/> for the Hypocotyl Pigmentation data sending page.
    /// </summary>
    public class HypocotylPigmentationPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="HypocotylPigmentationPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public HypocotylPigmentationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the properties of the Hypocotyl Pigmentation page.
        /// </summary>
        public override string PageTitle => AppResources.HYPOCOTYL_PIGMENTATION;
        /// <summary>
        /// InstructionText fills the abstract page property. TutorialPath is the same string the
        /// pigmentation tutorial page uses, so both pages open the same tutorial.
        /// </summary>
        public override string InstructionText => AppResources.HYPOCOTYL_PIGMENTATION_TEXT1;
        public override string TutorialPath => "/sowing/data/tutorial/hypocotylpigmentation/";

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the supplied <paramref name="data"/> for only Hypocotyl Pigmentation fields.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Data only containing Hypocotyl Pigmentation fields.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Builds a new SowingData holding only the pigmentation colours and images. Every
            // other field keeps its default value.
            return new SowingData
            {
                HypocotylPigmentationColors = data.HypocotylPigmentationColors,
                HypocotylPigmentationImages = data.HypocotylPigmentationImages
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for validating a supplied <see cref="DataRowVM"/>.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataSendingBaseViewModel.DataRowVM row)
        {
            // Rows that can't be edited always pass; only editable rows are checked.
            if (!row.Editable)
                return true;
            // Either an image or a colour is enough. The row fails only when both are null, empty
            // or whitespace.
            if (string.IsNullOrWhiteSpace(row.HypocotylPigmentationImage) &&
                string.IsNullOrWhiteSpace(row.HypocotylPigmentationColor))
                return false;
            return true;
        }
    }
}
