/*
 * Supplies the seed-width data entry page with its translated title, instruction text and tutorial
 * path. It also overrides two hooks: one cuts a SowingData down to its seed widths, and the other
 * decides whether one row is complete.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class SeedWidthPageViewModel : DataSendingBaseViewModel
    {
        public SeedWidthPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        public override string PageTitle => AppResources.SEED_WIDTH;

        public override string InstructionText => AppResources.SEED_WIDTH_INSTRUCTIONS;

        public override string TutorialPath => "/sowing/data/tutorial/seedwidth/";

        /// <summary>
        /// Builds a fresh SowingData that holds only SeedWidths, so every other field keeps its
        /// default value; a null data throws.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedWidths = data.SeedWidths
            };
        }

        /// <summary>
        /// Rows that are not editable always pass; an editable row passes only once SeedWidth has a
        /// value.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
            {
                return true;
            }

            if (!row.SeedWidth.HasValue)
            {
                return false;
            }

            return true;
        }
    }
}
