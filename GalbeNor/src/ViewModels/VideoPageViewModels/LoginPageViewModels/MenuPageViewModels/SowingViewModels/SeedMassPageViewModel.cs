using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the total weight of the dry seeds of each plot; like the pod number, it has no online
    /// tutorial.
    /// </summary>
    public class SeedMassPageViewModel : DataSendingBaseViewModel
    {
        public SeedMassPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => null;

        public override string PageTitle => AppResources.TOTAL_SEED_MASS;

        public override string InstructionText => AppResources.TOTAL_SEED_MASS_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                HarvestAmountSeedMasses = data.HarvestAmountSeedMasses
            };
        }

        /// <summary>
        /// An editable row needs the weight of its seeds.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return row.HarvestAmountSeedMass.HasValue;
        }
    }
}
