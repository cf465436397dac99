/*
 * Supplies the sowing-date data entry page, which has no tutorial. Its two hooks cut a SowingData
 * down to its sowing dates and seeds, and require an editable row to carry both.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class SowingDatePageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Null means this page gives no tutorial address.
        /// </summary>
        public override string TutorialPath => null;
        public override string PageTitle => AppResources.SOWING_DATE;

        public override string InstructionText => AppResources.SOWING_DATE_TEXT1;

        public SowingDatePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// Keeps SowingDates and SowingSeeds together in a new SowingData; all other fields stay at
        /// their defaults.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SowingDates = data.SowingDates,
                SowingSeeds = data.SowingSeeds,
            };
        }

        /// <summary>
        /// Read-only rows always pass; an editable row fails if either SowingDate or SowingSeed is
        /// missing.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
            {
                return true;
            }

            if (!row.SowingDate.HasValue)
            {
                return false;
            }

            if (!row.SowingSeed.HasValue)
            {
                return false;
            }

            return true;
        }
    }
}
