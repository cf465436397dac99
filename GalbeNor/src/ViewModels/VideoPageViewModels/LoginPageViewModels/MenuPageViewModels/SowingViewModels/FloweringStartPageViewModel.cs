/*
 * Handles the flowering start step of the sowing data flow. It narrows incoming SowingData to
 * flowering start images and dates and checks each editable row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FloweringStartPageViewModel : DataSendingBaseViewModel
    {
        public FloweringStartPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string PageTitle => AppResources.FLOWERING_START_TIME;

        public override string InstructionText =>
            AppResources.FLOWERING_START_INSTRUCTION;

        public override string TutorialPath => "/sowing/data/tutorial/floweringstart/";

        /// <summary>
        /// Only the flowering start images and dates are copied into the new SowingData.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                FloweringStartImages = data.FloweringStartImages, FloweringStartDates = data.FloweringStartDates
            };
        }

        /// <summary>
        /// Non-editable rows pass; an editable row must have a flowering start date, whatever its
        /// image holds.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (row.FloweringStartDate == null)
                return false;

            return true;
        }
    }
}
