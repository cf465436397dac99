using GalbeNor.Model;
using GalbeNor.Resources.Translations;

using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="DataSendingBaseViewModel"/> for the Plant Health data sending page.
    /// </summary>
    public class PlantHealthPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="PlantHealthPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PlantHealthPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the properties of the Plant Health page.
        /// </summary>
        public override string PageTitle => AppResources.PLANT_HEALTH;
        /// <summary>
        /// TutorialPath is the same string as on the health tutorial.
        /// </summary>
        public override string InstructionText => AppResources.PLANT_HEALTH_INSTRUCTIONS;
        public override string TutorialPath => "/sowing/data/tutorial/planthealth/";


        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the supplied <paramref name="data"/> for only Plant Health fields.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Data only containing Plant Health fields.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Only the health images, types and notes are kept. All other fields stay at their
            // defaults.
            return new SowingData
            {
                PlantHealthImages = data.PlantHealthImages,
                PlantHealthTypes = data.PlantHealthTypes,
                PlantHealthNotes = data.PlantHealthNotes
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for validating a supplied <see cref="DataRowVM"/>.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataSendingBaseViewModel.DataRowVM row)
        {
            // Non-editable rows always pass.
            if (!row.Editable)
                return true;
            // An image and a type are both required. Notes are sent but never checked, so a blank
            // note passes.
            if (string.IsNullOrWhiteSpace(row.PlantHealthImage) ||
                string.IsNullOrWhiteSpace(row.PlantHealthType)
                )
                return false;
            return true;
        }
    }
}
