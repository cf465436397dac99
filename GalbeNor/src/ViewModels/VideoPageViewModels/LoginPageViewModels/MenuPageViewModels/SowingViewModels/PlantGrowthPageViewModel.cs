using GalbeNor.Model;
using GalbeNor.Resources.Translations;

using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="DataSendingBaseViewModel"/> for the Plant Growth data sending page.
    /// </summary>
    public class PlantGrowthPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="PlantGrowthPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public PlantGrowthPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the properties of the Plant Growth page.
        /// </summary>
        public override string PageTitle => AppResources.GROWTH_HABIT;
        /// <summary>
        /// TutorialPath is the same string as on the growth tutorial page.
        /// </summary>
        public override string InstructionText => AppResources.GROWTH_INSTRUCTION;
        public override string TutorialPath => "/sowing/data/tutorial/growth/";


        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the supplied <paramref name="data"/> for only Plant Growth fields.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Data only containing Plant Growth fields.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Only the growth images and types are kept. Every other field keeps its default
            // value.
            return new SowingData
            {
                GrowthImages = data.GrowthImages,
                GrowthTypes = data.GrowthTypes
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
            // Both an image and a growth type are required. Either one blank fails the row.
            if (string.IsNullOrWhiteSpace(row.GrowthImage))
                return false;
            if (string.IsNullOrWhiteSpace(row.GrowthType))
                return false;
            return true;
        }
    }
}
