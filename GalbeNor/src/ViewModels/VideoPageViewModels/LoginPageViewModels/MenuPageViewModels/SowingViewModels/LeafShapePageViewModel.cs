using GalbeNor.Model;
using GalbeNor.Resources.Translations;

using Prism.Navigation;
using Prism.Services;


namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// <see cref="DataSendingBaseViewModel"/> for the Leaf Shape data sending page.
    /// </summary>
    public class LeafShapePageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// Constructor for the <see cref="LeafShapePageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public LeafShapePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        { }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the properties of the Leaf Shape page.
        /// </summary>
        public override string PageTitle => AppResources.LEAF_SHAPE;
        /// <summary>
        /// TutorialPath is the same string as on the leaf shape tutorial page.
        /// </summary>
        public override string InstructionText => AppResources.LEAF_INSTRUCTION;
        public override string TutorialPath => "/sowing/data/tutorial/leafshape/";

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the supplied <paramref name="data"/> for only Leaf Shape fields.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Data only containing Leaf Shape fields.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Builds a new SowingData with only the leaf images and shapes set. Every other field
            // keeps its default value.
            return new SowingData
            {
                LeafImages = data.LeafImages,
                LeafShapes = data.LeafShapes
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for validating a supplied <see cref="DataRowVM"/>.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataSendingBaseViewModel.DataRowVM row)
        {
            // Non-editable rows always pass.
            if (!row.Editable)
                return true;
            // Unlike the colour pages, both fields are required here. A blank image or a blank
            // shape each fails the row on its own.
            if (string.IsNullOrWhiteSpace(row.LeafImage))
                return false;
            if (string.IsNullOrWhiteSpace(row.LeafShape))
                return false;
            return true;
        }
    }
}
