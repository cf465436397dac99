/*
 * Shows the news item passed as "news" and shares its Url through ShareUtility.
 */
using GalbeNor.Model.News;
using GalbeNor.Utilities;
using Prism.Commands;
using Prism.Navigation;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.NewsPageViewModels
{
    /// <summary>
    /// Shows one news item, passed by the news list as the "news" parameter, and shares its link.
    /// </summary>
    public class DetailedNewsPageViewModel : ViewModelBase
    {
        private News _news;
        /// <summary>
        /// Holds the item from the news list's own data, with its HTML content as it was received.
        /// </summary>
        public News News
        {
            get => _news;
            set => SetProperty(ref _news, value);
        }

        public DelegateCommand ShareCommand
        {
            get
            {
                // Without a "news" parameter, News stays null and sharing does nothing.
                return new DelegateCommand(() =>
                {
                    if (News == null)
                    {
                        return;
                    }
                    ShareUtility.Instance.ShareUrl(News.Url);
                });
            }
        }

        public DetailedNewsPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.TryGetValue("news", out News news))
            {
                News = news;
            }
        }
    }
}
