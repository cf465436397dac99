/*
 * Supplies DataSendingBaseViewModel with everything specific to the seed coat ground colour: the
 * tutorial path and translated texts, a FilterData that narrows a SowingData down to those scores,
 * and a ValidateRow that checks one row's score.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the main colour of the seed coat of each plot, as a score.
    /// </summary>
    public class SeedCoatGroundColorPageViewModel : DataSendingBaseViewModel
    {
        public SeedCoatGroundColorPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedcoatgroundcolor/";

        public override string PageTitle => AppResources.SEED_COAT_GROUND_COLOR;

        public override string InstructionText => AppResources.SEED_COAT_GROUND_COLOR_INSTRUCTIONS;

        /// <summary>
        /// Returns a fresh SowingData that carries only SeedCoatGroundColorScores, so every other
        /// field stays at its default value.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedCoatGroundColorScores = data.SeedCoatGroundColorScores
            };
        }

        /// <summary>
        /// An editable row needs its score.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Rows that can't be edited are let through unchecked.
            if (!row.Editable)
                return true;

            // An empty or whitespace-only score makes the row incomplete, while any other text
            // passes.
            return !string.IsNullOrWhiteSpace(row.SeedCoatGroundColorScore);
        }
    }
}
