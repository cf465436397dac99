/*
 * Supplies the stem-diameter data entry page with its title, instructions and tutorial path. Its
 * hooks keep only the stem-diameter images and lengths, and accept an editable row that has either
 * one of them.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class StemDiameterPageViewModel : DataSendingBaseViewModel
    {
        public StemDiameterPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        public override string PageTitle => AppResources.STEM_DIAMETER;

        public override string InstructionText => AppResources.STEM_DIAMETER_TEXT1;

        public override string TutorialPath => "/sowing/data/tutorial/stemdiameter/";

        /// <summary>
        /// Copies both stem-diameter lists into a new SowingData, since a row may be filled in by
        /// either one.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                StemDiameterImages = data.StemDiameterImages,
                StemDiameterLengths = data.StemDiameterLengths,
            };
        }

        /// <summary>
        /// Read-only rows pass at once; for editable rows, only the case with neither image nor
        /// length fails.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
            {
                return true;
            }

            // Example: an empty image with length 4 passes, an image set with a null length
            // passes, and an empty or whitespace image with a null length fails.
            if(string.IsNullOrWhiteSpace(row.StemDiameterImage))
            {
                if(!row.StemDiameterLength.HasValue)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
