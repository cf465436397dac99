/*
 * Handles the determinacy step of the sowing data flow. It supplies the page title, instruction
 * and tutorial path, keeps only the determinacy images and types from incoming SowingData, and
 * checks each row before sending.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class DeterminacyPageViewModel : DataSendingBaseViewModel
    {
        public DeterminacyPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
        }

        public override string PageTitle => AppResources.DETERMINACY;

        public override string InstructionText =>
            AppResources.DETERMINACY_INSTRUCTION;

        public override string TutorialPath => "/sowing/data/tutorial/determinacy/";

        /// <summary>
        /// Builds a fresh SowingData that carries only the two determinacy lists; every other field
        /// stays at its default.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData {DeterminacyImages = data.DeterminacyImages, DeterminacyTypes = data.DeterminacyTypes};
        }

        /// <summary>
        /// Rows that are not editable always pass. An editable row needs both a determinacy image
        /// and a type that are not null, empty or whitespace.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            if (string.IsNullOrWhiteSpace(row.DeterminacyImage))
                return false;

            if (string.IsNullOrWhiteSpace(row.DeterminacyType))
                return false;

            return true;
        }
    }
}
