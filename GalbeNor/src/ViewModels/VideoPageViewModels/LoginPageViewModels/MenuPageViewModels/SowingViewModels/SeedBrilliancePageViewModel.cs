/*
 * Supplies DataSendingBaseViewModel with everything specific to seed brilliance: the tutorial path
 * and translated texts, a FilterData that narrows a SowingData down to the brilliance scores, and
 * a ValidateRow that checks one row's score.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records how shiny the seeds of each plot are, as a score.
    /// </summary>
    public class SeedBrilliancePageViewModel : DataSendingBaseViewModel
    {
        public SeedBrilliancePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedbrilliance/";

        public override string PageTitle => AppResources.SEED_BRILLIANCE;

        public override string InstructionText => AppResources.SEED_BRILLIANCE_INSTRUCTIONS;

        /// <summary>
        /// Builds a new SowingData with only SeedBrillianceScores taken from the input, so every
        /// other field of the result keeps its default value.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedBrillianceScores = data.SeedBrillianceScores
            };
        }

        /// <summary>
        /// An editable row needs its score.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            // A row that can't be edited counts as complete, whatever it holds.
            if (!row.Editable)
                return true;

            // Whitespace counts as missing: a score of " " fails, while "3" passes.
            return !string.IsNullOrWhiteSpace(row.SeedBrillianceScore);
        }
    }
}
