using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the re-emergence page.
    /// </summary>
    public class ReEmergencePageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ReEmergencePageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public ReEmergencePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        { }

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => $"/sowing/data/tutorial/emergence/";

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.EMERGENCE_DATE_RE_SOWN;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.EMERGENCE_DATE_TEXT1;

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) =>
            new SowingData { ResowingEmergenceDates = data.ResowingEmergenceDates, ResowingEmergenceImages = data.ResowingEmergenceImages };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable pass, so only editable rows are checked.
            if (!row.Editable)
            {
                return true;
            }

            // Either an image or a date is enough. The row fails only when the image is null or
            // empty and the date is also missing. A whitespace-only image counts as present here,
            // because this check uses IsNullOrEmpty.
            if (string.IsNullOrEmpty(row.ResowingEmergenceImage))
            {
                if (!row.ResowingEmergenceDate.HasValue)
                {
                    return false;
                }
            }

            // Reached when at least one of the image and the date is given.
            return true;
        }

        /// <summary>
        /// Only the re-sown plots, those with a re-sowing date, can be edited.
        /// </summary>
        /// <param name="row">Row to be checked.</param>
        /// <param name="data">Stored data.</param>
        /// <returns>Boolean value which indicates whether the row can be edited.</returns>
        protected override bool IsRowEditable(DataRowVM row, SowingData data) =>
            base.IsRowEditable(row, data) && data.ResowingDates?.ContainsKey(row.Plot) == true;
    }
}
