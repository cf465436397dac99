using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records how many plants emerged in each plot; the page has no tutorial.
    /// </summary>
    public class SeedlingEstablishmentPageViewModel : DataSendingBaseViewModel
    {
        public SeedlingEstablishmentPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => null;

        public override string PageTitle => AppResources.SEEDLING_ESTABLISHMENT;

        public override string InstructionText => AppResources.SEEDLING_ESTABLISHMENT_TEXT1;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedlingPlants = data.SeedlingPlants
            };
        }

        /// <summary>
        /// An editable row needs its number of plants.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return row.SeedlingPlants.HasValue;
        }
    }
}
