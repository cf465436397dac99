using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    /// <summary>
    /// Third information page, after the conditions: localized web content about the transfer
    /// agreement. It leads nowhere; the back arrow returns to the conditions.
    /// </summary>
    public class SMTAInformationPageViewModel : ViewModelBase
    {
        string _url;

        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public SMTAInformationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The next page of the information sequence (cse_info_1, cse_info_2), in the UI
            // culture's language.
            Url = $"https://seeddata-api.example/prod/sowing/data/tutorial/cse_info_3/{AppResources.Culture.TwoLetterISOLanguageName}";
        }
    }
}
