using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the pod color when dry page.
    /// </summary>
    public class PodColorDryPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodColorDryPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodColorDryPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_COLOR_DRY;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.POD_COLOR_DRY_INSTRUCTIONS;

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podcolordry/";

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) =>
            new SowingData { PodColorDryImages = data.PodColorDryImages, PodColorDryColors = data.PodColorDryColors };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable skip validation, so rows that cannot be changed never
            // block the send.
            if (!row.Editable)
            {
                return true;
            }
            // The image is checked before the colour. Either one being null, empty or whitespace
            // rejects the row.
            if (string.IsNullOrWhiteSpace(row.PodColorDryImage))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.PodColorDryColor))
            {
                return false;
            }

            // Reached only when both the dry pod image and its colour hold visible text.
            return true;
        }
    }
}
