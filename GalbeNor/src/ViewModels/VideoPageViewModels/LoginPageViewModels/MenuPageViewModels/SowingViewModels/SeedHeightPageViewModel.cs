using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the average seed height of each plot, with a photo.
    /// </summary>
    public class SeedHeightPageViewModel : DataSendingBaseViewModel
    {
        public SeedHeightPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedheight/";

        public override string PageTitle => AppResources.SEED_HEIGHT;

        public override string InstructionText => AppResources.SEED_HEIGHT_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedHeightImages = data.SeedHeightImages,
                SeedHeights = data.SeedHeights
            };
        }

        /// <summary>
        /// An editable row needs both the photo and the height, as the pod length page does.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return !string.IsNullOrWhiteSpace(row.SeedHeightImage) && row.SeedHeight.HasValue;
        }
    }
}
