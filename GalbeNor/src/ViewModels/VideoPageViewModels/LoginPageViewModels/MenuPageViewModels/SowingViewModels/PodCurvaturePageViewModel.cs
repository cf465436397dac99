using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the pod curvature page.
    /// </summary>
    public class PodCurvaturePageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodCurvaturePageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodCurvaturePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_CURVATURE;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.POD_CURVATURE_INSTRUCTIONS;

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcurvature/";

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) =>
            new SowingData { PodCurvatureImages = data.PodCurvatureImages, PodCurvatureTypes = data.PodCurvatureTypes };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable are accepted without checks, so only editable rows can
            // fail.
            if (!row.Editable)
            {
                return true;
            }
            // The curvature image and the curvature type are both mandatory. A null or whitespace
            // value in either fails the row.
            if (string.IsNullOrWhiteSpace(row.PodCurvatureImage))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.PodCurvatureType))
            {
                return false;
            }

            // Reached only when the image and the type both hold non-blank text.
            return true;
        }
    }
}
