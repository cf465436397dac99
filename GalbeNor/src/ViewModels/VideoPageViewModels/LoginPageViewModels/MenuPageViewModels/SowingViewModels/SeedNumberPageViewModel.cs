using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the number of seeds of each plot and the weight of 50 of them; like the pod number, it
    /// has no online tutorial.
    /// </summary>
    public class SeedNumberPageViewModel : DataSendingBaseViewModel
    {
        public SeedNumberPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => null;

        public override string PageTitle => AppResources.SEED_NUMBER;

        public override string InstructionText => AppResources.SEED_NUMBER_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                HarvestAmountSeedNumbers = data.HarvestAmountSeedNumbers,
                HarvestAmountSeedWeight50 = data.HarvestAmountSeedWeight50
            };
        }

        /// <summary>
        /// An editable row needs both the number of seeds and the weight of 50 seeds.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return row.HarvestAmountSeedNumber.HasValue && row.HarvestAmountSeedWeight50.HasValue;
        }
    }
}
