/*
 * Handles the flowering maximum step of the sowing data flow. It narrows incoming SowingData to
 * flowering maximum images and dates and checks each editable row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FloweringMaximumPageViewModel : DataSendingBaseViewModel
    {
        public FloweringMaximumPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string PageTitle => AppResources.FLOWERING_MAX;

        public override string InstructionText =>
            AppResources.FLOWERING_MAX_INSTRUCTION;

        public override string TutorialPath => "/sowing/data/tutorial/floweringmaximum/";

        /// <summary>
        /// Only the flowering maximum images and dates are copied into the new SowingData.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                FloweringMaximumImages = data.FloweringMaximumImages, FloweringMaximumDates = data.FloweringMaximumDates
            };
        }

        /// <summary>
        /// Non-editable rows pass. An editable row needs a flowering maximum date; unlike the
        /// emergence and harvest pages, an image alone is not enough.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (row.FloweringMaximumDate == null)
                return false;

            return true;
        }
    }
}
