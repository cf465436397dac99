using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Records the average seed length of each plot, with a photo.
    /// </summary>
    public class SeedLengthPageViewModel : DataSendingBaseViewModel
    {
        public SeedLengthPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override string TutorialPath => "/sowing/data/tutorial/seedlength/";

        public override string PageTitle => AppResources.SEED_LENGTH;

        public override string InstructionText => AppResources.SEED_LENGTH_INSTRUCTIONS;

        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                SeedLengthImages = data.SeedLengthImages,
                SeedLengths = data.SeedLengths
            };
        }

        /// <summary>
        /// An editable row needs both the photo and the length, as the pod length page does.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            return !string.IsNullOrWhiteSpace(row.SeedLengthImage) && row.SeedLength.HasValue;
        }
    }
}
