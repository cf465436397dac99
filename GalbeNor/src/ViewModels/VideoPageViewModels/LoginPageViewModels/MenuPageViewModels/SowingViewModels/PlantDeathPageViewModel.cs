using GalbeNor.ViewModels;
using GalbeNor.Resources.Translations;
using GalbeNor.Model;

using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.PlantDeathPage"/> page.
    /// </summary>
    class PlantDeathPageViewModel : DataSendingBaseViewModel
    {
        #region -- Overrided Properties --

        /// <summary>
        /// Overriden property for the page title.
        /// </summary>
        public override string PageTitle => AppResources.PLANT_DEATH;
        /// <summary>
        /// Overriden property for the page instruction text.
        /// </summary>
        public override string InstructionText => AppResources.PLANT_DEATH_TEXT1;
        /// <summary>
        /// Overriden property for the plant death tutorial path.
        /// </summary>
        public override string TutorialPath => "/sowing/data/tutorial/plantdeath/";

        #endregion


        #region -- Constructor --

        /// <summary>
        /// Constructor for the <see cref="PlantDeathPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PlantDeathPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        #endregion


        #region -- Overrided Helpers --

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the plant data.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Only the dead flag, when and why are kept. All other fields stay at their defaults.
            return new SowingData
            {
                PlantDeathDead = data.PlantDeathDead,
                PlantDeathWhen = data.PlantDeathWhen,
                PlantDeathWhy = data.PlantDeathWhy,
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the specific row validation.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Non-editable rows always pass.
            if (!row.Editable)
                return true;
            // Any one of the three fields is enough. The row fails only when the flag is unset and
            // both texts are blank. Example: PlantDeathDead set to false with empty texts still
            // passes, because false is a value.
            if (!row.PlantDeathDead.HasValue &&
                string.IsNullOrWhiteSpace(row.PlantDeathWhen) &&
                string.IsNullOrWhiteSpace(row.PlantDeathWhy))
                return false;

            return true;
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override: a plot recorded dead stays editable here,
        /// so the death itself can be corrected.
        /// </summary>
        /// <param name="row">Row to be checked.</param>
        /// <param name="data">Stored data.</param>
        /// <returns>True when the plot has a variety.</returns>
        protected override bool IsRowEditable(DataRowVM row, SowingData data)
        {
            return !string.IsNullOrEmpty(row.Variety);
        }

        #endregion
    }
}
