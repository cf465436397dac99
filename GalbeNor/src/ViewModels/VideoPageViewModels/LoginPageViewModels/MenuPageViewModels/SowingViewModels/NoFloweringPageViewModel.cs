using GalbeNor.ViewModels;
using GalbeNor.Resources.Translations;
using GalbeNor.Model;

using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.NoFloweringPage"/> page.
    /// </summary>
    public class NoFloweringPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for returning null. This page has no tutorial.
        /// </summary>
        public override string TutorialPath => null;
        /// <summary>
        /// Overriden property for the page title.
        /// </summary>
        public override string PageTitle => AppResources.NO_FLOWERING_TITLE;
        /// <summary>
        /// Overriden property for the page instruction text.
        /// </summary>
        public override string InstructionText => AppResources.NO_FLOWERING_INSTRUCTION;


        /// <summary>
        /// Constructor for the <see cref="NoFloweringPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public NoFloweringPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the plant data.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Only the no-flowering dates and images are kept. All other fields stay at their
            // defaults.
            return new SowingData
            {
                NoFloweringDates = data.NoFloweringDates,
                NoFloweringImages = data.NoFloweringImages
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the specific row validation.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            // Non-editable rows always pass.
            if (!row.Editable)
                return true;
            // Both a date and an image are required. Either one missing fails the row.
            if (!row.NoFloweringDate.HasValue)
                return false;
            if (string.IsNullOrWhiteSpace(row.NoFloweringImage))
                return false;
            return true;
        }
    }
}
