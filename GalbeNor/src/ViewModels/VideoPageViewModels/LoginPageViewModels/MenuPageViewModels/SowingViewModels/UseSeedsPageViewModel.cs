/*
 * Supplies the page asking whether each variety is used for seeds, immature and dry, on top of
 * MyPreferencesVarietiesPageViewModel. Its hooks keep only those two fields and require both to be
 * answered on editable rows.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class UseSeedsPageViewModel : MyPreferencesVarietiesPageViewModel
    {
        public override string TutorialPath => null;
        public override string PageTitle => AppResources.USE_AS_SEEDS_TITLE;

        public override string InstructionText => AppResources.USE_AS_SEEDS_INSTRUCTION;

        public UseSeedsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// A new SowingData holding only the immature and dry seed answers, with every other field
        /// left at its default.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                UsedAsSeedsImmature = data.UsedAsSeedsImmature,
                UsedAsSeedsDry = data.UsedAsSeedsDry,
            };
        }

        /// <summary>
        /// Read-only rows pass at once; an editable row fails if either answer is null, empty or
        /// only whitespace, so immature "yes" with dry "" fails.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(row.UsedAsSeedsImmature))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.UsedAsSeedsDry))
            {
                return false;
            }


            return true;
        }
    }
}
