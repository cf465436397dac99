using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the pod cross section page.
    /// </summary>
    public class PodCrossSectionPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodCrossSectionPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodCrossSectionPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_CROSS_SECTION;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.POD_CROSS_SECTION_INSTRUCTIONS;

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcrosssection/";

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) =>
            new SowingData { PodCrossSectionImages = data.PodCrossSectionImages, PodCrossSectionTypes = data.PodCrossSectionTypes };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable pass unchanged, so only editable rows are checked.
            if (!row.Editable)
            {
                return true;
            }
            // The image and the cross-section type are both required. A blank or whitespace value
            // in either rejects the row.
            if (string.IsNullOrWhiteSpace(row.PodCrossSectionImage))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.PodCrossSectionType))
            {
                return false;
            }

            // Both fields are present here, so the row is accepted.
            return true;
        }
    }
}
