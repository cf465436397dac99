/*
 * Records a seed-shape score for each plot. FilterData builds a new SowingData that carries only
 * SeedShapeScores, so every other field of the copy keeps its default. ValidateRow lets rows that
 * are not editable pass unchecked.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the seed shape of each plot, as a score.
    /// </summary>
    public class SeedShapePageViewModel : DataSendingBaseViewModel
    {
        public SeedShapePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedshape/";

        public override string PageTitle => AppResources.SEED_SHAPE;

        public override string InstructionText => AppResources.SEED_SHAPE_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedShapeScores = data.SeedShapeScores
            };
        }

        /// <summary>
        /// An editable row needs its score.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            // A null, empty or whitespace-only score such as "  " fails; any other text passes,
            // whatever its value.
            return !string.IsNullOrWhiteSpace(row.SeedShapeScore);
        }
    }
}
