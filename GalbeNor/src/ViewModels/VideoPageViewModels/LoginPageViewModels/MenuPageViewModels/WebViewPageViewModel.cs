using Prism.Navigation;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// A web page with a title. The callers pass "arrow" (with a null value) when the page is pushed,
    /// so its presence shows the back arrow instead of the menu icon.
    /// </summary>
    public class WebViewPageViewModel : ViewModelBase
    {
        string _url;
        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        bool _hasArrow;
        public bool HasArrow
        {
            get => _hasArrow;
            set => SetProperty(ref _hasArrow, value);
        }

        public WebViewPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            Url = parameters.GetValue<string>("url");
            Title = parameters.GetValue<string>("title");
            HasArrow = parameters.ContainsKey("arrow");
        }
    }
}
