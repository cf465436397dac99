using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records how visible the veins on the seed coat of each plot are, as a score.
    /// </summary>
    public class SeedVeiningPageViewModel : DataSendingBaseViewModel
    {
        public SeedVeiningPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedveining/";

        public override string PageTitle => AppResources.SEED_VEINING;

        public override string InstructionText => AppResources.SEED_VEINING_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedVeiningScores = data.SeedVeiningScores
            };
        }

        /// <summary>
        /// An editable row needs its score.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return !string.IsNullOrWhiteSpace(row.SeedVeiningScore);
        }
    }
}
