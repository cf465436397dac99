using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the seed coat pattern of each plot: a photo and a score.
    /// </summary>
    public class SeedCoatPatternPageViewModel : DataSendingBaseViewModel
    {
        public SeedCoatPatternPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedcoatpattern/";

        public override string PageTitle => AppResources.SEED_COAT_PATTERN;

        public override string InstructionText => AppResources.SEED_COAT_PATTERN_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedCoatPatternImages = data.SeedCoatPatternImages,
                SeedCoatPatternScores = data.SeedCoatPatternScores
            };
        }

        /// <summary>
        /// An editable row needs both the photo and the score, as the pod cross-section and curvature
        /// pages need their photo and type.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return !string.IsNullOrWhiteSpace(row.SeedCoatPatternImage) && !string.IsNullOrWhiteSpace(row.SeedCoatPatternScore);
        }
    }
}
