/*
 * Supplies DataSendingBaseViewModel with everything specific to the secondary seed coat colour:
 * the tutorial path and translated texts, a FilterData that narrows a SowingData down to those
 * scores, and a ValidateRow that checks one row's score.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the secondary colour of the seed coat of each plot, as a score.
    /// </summary>
    public class SeedCoatSecondaryColorPageViewModel : DataSendingBaseViewModel
    {
        public SeedCoatSecondaryColorPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedcoatsecondarycolor/";

        public override string PageTitle => AppResources.SEED_COAT_SECONDARY_COLOR;

        public override string InstructionText => AppResources.SEED_COAT_SECONDARY_COLOR_INSTRUCTIONS;

        /// <summary>
        /// Returns a fresh SowingData that carries only SeedCoatSecondaryColorScores, so every
        /// other field of the result stays at its default value.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedCoatSecondaryColorScores = data.SeedCoatSecondaryColorScores
            };
        }

        /// <summary>
        /// An editable row needs its score.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            // A row that can't be edited counts as complete without any check.
            if (!row.Editable)
                return true;

            // A score that is null, empty or only whitespace fails the row, while any other text
            // passes.
            return !string.IsNullOrWhiteSpace(row.SeedCoatSecondaryColorScore);
        }
    }
}
