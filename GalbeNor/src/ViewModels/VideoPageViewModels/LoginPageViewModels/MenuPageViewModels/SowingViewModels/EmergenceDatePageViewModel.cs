/*
 * Handles the emergence date step of the sowing data flow. It narrows incoming SowingData to
 * emergence dates and images and checks each editable row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class EmergenceDatePageViewModel : DataSendingBaseViewModel
    {
        public EmergenceDatePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/emergence/";

        public override string PageTitle => AppResources.EMERGENCE_DATE;

        public override string InstructionText => AppResources.EMERGENCE_DATE_TEXT1;

        /// <summary>
        /// Only the emergence dates and images are copied into the new SowingData; other fields are
        /// left unset.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                EmergenceDates = data.EmergenceDates, EmergenceImages = data.EmergenceImages
            };
        }

        /// <summary>
        /// An editable row passes with either an image or a date. A non-empty image skips the date
        /// check; with no image the date must have a value. Because IsNullOrEmpty is used, an image
        /// of only spaces still counts as present.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (string.IsNullOrEmpty(row.EmergenceImage))
            {
                if (!row.EmergenceDate.HasValue)
                    return false;
            }

            return true;
        }
    }
}
