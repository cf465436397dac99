/*
 * Supplies the page that asks whether each variety's pods are used fresh, both green and yellow.
 * It reuses MyPreferencesVarietiesPageViewModel and overrides its title, texts and two data hooks.
 * FilterData keeps only the two fresh-pod fields, and ValidateRow requires both to be answered on
 * editable rows.
 */
using GalbeNor.Model;
using GalbeNor.Resources.Translations;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class UseFreshPageViewModel : MyPreferencesVarietiesPageViewModel
    {
        public override string TutorialPath => null;
        public override string PageTitle => AppResources.USE_AS_FRESH_PODS_TITLE;

        public override string InstructionText => AppResources.USE_AS_FRESH_PODS_INSTRUCTION;

        public UseFreshPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// A new SowingData holding only the green and yellow fresh-pod answers; all other fields
        /// stay at their defaults.
        /// </summary>
        protected override SowingData FilterData(SowingData data)
        {
            return new SowingData
            {
                UsedAsFreshPodsGreen = data.UsedAsFreshPodsGreen,
                UsedAsFreshPodsYellow = data.UsedAsFreshPodsYellow,
            };
        }

        /// <summary>
        /// Read-only rows always pass; an editable row needs both answers.
        /// </summary>
        protected override bool ValidateRow(DataRowVM row)
        {
            if (!row.Editable)
            {
                return true;
            }

            // Both answers are text, and null, empty or whitespace-only text counts as unanswered;
            // for example, green "yes" with yellow " " fails.
            if (string.IsNullOrWhiteSpace(row.UsedAsFreshPodsGreen))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(row.UsedAsFreshPodsYellow))
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Only calls the base Initialize and adds no parameter handling of its own.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }
    }
}
