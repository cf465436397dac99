using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View-model for the pod and seed morphology page.
    /// </summary>
    public class PodAndSeedMorphologyPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PodAndSeedMorphologyPageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PodAndSeedMorphologyPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService) { }

        /// <summary>
        /// Gets the title of the page.
        /// </summary>
        public override string PageTitle => AppResources.POD_AND_SEED_PHOTO;

        /// <summary>
        /// Gets the instruction text for the page.
        /// </summary>
        public override string InstructionText => AppResources.POD_AND_SEED_PHOTO_INSTRUCTIONS;

        /// <summary>
        /// Gets the path to the tutorial for the page.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/podseedphoto/";

        /// <summary>
        /// Filters the object so that only the objects of importance are used.
        /// </summary>
        /// <param name="data">Original data.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data) => new SowingData { PodAndSeedImages = data.PodAndSeedImages };

        /// <summary>
        /// Validates the given row.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>Boolean value which indicates whether the row is valid.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that are not editable are accepted as they stand, so only rows the user can
            // still change are checked here.
            if (!row.Editable)
            {
                return true;
            }
            // A row is rejected when its pod and seed image is null, empty or whitespace only;
            // that image is the only field this page requires.
            if (string.IsNullOrWhiteSpace(row.PodAndSeedImage))
            {
                return false;
            }

            // Any editable row with an image passes, because no other field of the row is
            // inspected.
            return true;
        }
    }
}
