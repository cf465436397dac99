using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the pod color when fresh page.
    /// </summary>
    public class PodColorFreshPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodColorFreshPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodColorFreshPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_COLOR_FRESH;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.POD_COLOR_FRESH_INSTRUCTIONS;

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcolorfresh/";

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) =>
            new SowingData { PodColorFreshImages = data.PodColorFreshImages, PodColorFreshColors = data.PodColorFreshColors };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable always pass, so only rows still open for input are
            // checked.
            if (!row.Editable)
            {
                return true;
            }
            // Both the fresh pod image and its colour must be present. Whitespace counts as
            // missing, the same as null.
            if (string.IsNullOrWhiteSpace(row.PodColorFreshImage))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.PodColorFreshColor))
            {
                return false;
            }

            // Valid only when both the image and the colour hold non-blank text.
            return true;
        }
    }
}
