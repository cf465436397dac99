/*
 * Handles the days-till-harvest step of the sowing data flow. It narrows incoming SowingData to
 * harvest images and dates and checks each editable row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class HarvestPageViewModel : DataSendingBaseViewModel
    {
        public HarvestPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string PageTitle => AppResources.DAYS_TILL_HARVEST;

        public override string InstructionText => AppResources.DAYS_TILL_HARVEST_INSTRUCTIONS;

        public override string TutorialPath => "/sowing/data/tutorial/harvest/";

        /// <summary>
        /// Only the harvest images and dates are copied into the new SowingData; other fields are
        /// left unset.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                HarvestImages = data.HarvestImages, HarvestDates = data.HarvestDates
            };
        }

        /// <summary>
        /// An editable row passes with either a harvest image or a harvest date. The image test
        /// uses IsNullOrWhiteSpace, so an image of only spaces does not count, and the date is then
        /// required.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (string.IsNullOrWhiteSpace(row.HarvestImage))
            {
                if (row.HarvestDate == null)
                    return false;
            }

            return true;
        }
    }
}
