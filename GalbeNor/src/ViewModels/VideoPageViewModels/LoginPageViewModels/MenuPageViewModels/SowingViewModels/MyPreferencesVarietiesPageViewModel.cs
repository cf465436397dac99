using GalbeNor.ViewModels;
using GalbeNor.Resources.Translations;
using GalbeNor.Model;

using Prism.Navigation;
using Prism.Services;

using System.Linq;
using System.Collections.Generic;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// View model for the <see cref="GalbeNor.Views.VideoPage.LoginPageViews.MenuPageViews.SowingViews.MyPreferencesVarietiesPage"/> page.
    /// </summary>
    public class MyPreferencesVarietiesPageViewModel : DataSendingBaseViewModel
    {
        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for returning null. This page has no tutorial.
        /// </summary>
        public override string TutorialPath => null;
        /// <summary>
        /// Overriden property for the page title.
        /// </summary>
        public override string PageTitle => AppResources.MY_PREFERENCES_TITLE;
        /// <summary>
        /// Overriden property for the page instruction text.
        /// </summary>
        public override string InstructionText => AppResources.MY_PREFERENCES_VARIETIES_INSTRUCTION;

        /// <summary>
        /// Constructor for the <see cref="MyPreferencesVarietiesPageViewModel"/>.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public MyPreferencesVarietiesPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }


        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for filtering the plant data.
        /// </summary>
        /// <param name="data">Data to be filtered.</param>
        /// <returns>Filtered data.</returns>
        protected override SowingData FilterData(SowingData data)
        {
            // Only the rankings are kept; every other field keeps its default value.
            return new SowingData
            {
                Rankings = data.Rankings
            };
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for populating data rows.
        /// Filter out varieties so that they are unique.
        /// </summary>
        /// <param name="layout">Sowing layout for repeat count.</param>
        /// <param name="data">Data row fields.</param>
        protected override void PopulateDataRows(SowingLayout layout, SowingData data)
        {
            // The base builds every row first. The rows are then reduced to one per variety.
            base.PopulateDataRows(layout, data);
            // Distinct keeps varieties in order of first appearance. A null variety counts as one
            // entry.
            List<string> varieties = DataRows
                .Select(r => r.Variety)
                .Distinct()
                .ToList();

            List<DataRowVM> rows = new List<DataRowVM>();
            foreach (string variety in varieties)
            {
                // Keeps the first row of each variety. It can't be null, because each variety was
                // taken from DataRows. Example: rows for A, B, A, C become the first A, then B,
                // then C.
                rows.Add(
                    DataRows
                        .FirstOrDefault(r => r.Variety == variety)
                );
            }
            DataRows = rows;
        }

        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override: a row stands for its variety, so it can be
        /// edited while the plants of any plot of that variety are alive.
        /// </summary>
        /// <param name="row">Row to be checked.</param>
        /// <param name="data">Stored data.</param>
        /// <returns>True when a plot of the row's variety can be edited.</returns>
        protected override bool IsRowEditable(DataRowVM row, SowingData data) =>
            DataRows.Any(plot => plot.Variety == row.Variety && base.IsRowEditable(plot, data));


        /// <summary>
        /// <see cref="DataSendingBaseViewModel"/> override for the specific row validation.
        /// </summary>
        /// <param name="row">Row to be validated.</param>
        /// <returns>True if valid, false if not.</returns>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
                return true;

            // Non-editable rows pass. An editable row needs a non-blank ranking.
            if (string.IsNullOrWhiteSpace(row.Ranking))
                return false;
            return true;
        }
    }
}
