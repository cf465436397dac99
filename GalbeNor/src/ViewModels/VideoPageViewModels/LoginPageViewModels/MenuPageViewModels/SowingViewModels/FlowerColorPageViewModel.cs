/*
 * Handles the flower colour step of the sowing data flow. It narrows incoming SowingData to the
 * colour images, standards and wings and checks each editable row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FlowerColorPageViewModel : DataSendingBaseViewModel
    {
        public FlowerColorPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string PageTitle => AppResources.FLOWER_COLOR;

        public override string InstructionText =>
            AppResources.FLOWER_COLOR_INSTRUCTION;

        public override string TutorialPath => "/sowing/data/tutorial/flowercolor/";

        /// <summary>
        /// Only the three flower colour lists are copied into the new SowingData; other fields are
        /// left unset.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                FlowerColorImages = data.FlowerColorImages,
                FlowerColorStandards = data.FlowerColorStandards,
                FlowerColorWings = data.FlowerColorWings
            };
        }

        /// <summary>
        /// Non-editable rows pass. An editable row needs an image, a standard and a wing value,
        /// none of them null, empty or whitespace, so one missing field fails the row.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (string.IsNullOrWhiteSpace(row.FlowerColorImage))
                return false;

            if (string.IsNullOrWhiteSpace(row.FlowerColorStandard))
                return false;

            return string.IsNullOrWhiteSpace(row.FlowerColorWing) == false;
        }
    }
}
