/*
 * Loads the news feed, makes a display copy of each item and opens the original item on a tap.
 * Initialize keeps the user passed as "user" and awaits GetNewsAsync. It then shows a status
 * reminder for an Accepted or Assigned user. GetNewsAsync keeps the server list in _news and
 * builds NoHtmlNews from it, with the HTML stripped and one bean image per item.
 * DetailedNewsCommand looks the tapped Url up in _news, not in the display copy, so the detail
 * page gets the content as it came from the server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using GalbeNor.Enumerations;
using GalbeNor.Model.News;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// The news feed. The list shows each item's text without HTML and a bean image; a tap opens the
    /// item as it came, looked up by its Url.
    /// </summary>
    public class NewsPageViewModel : ViewModelBase
    {
        User _user;
        /// <summary>
        /// Starts empty, so a tap before the first load finds nothing instead of failing.
        /// </summary>
        List<News> _news = new List<News>();

        List<News> _noHtmlNews;
        public List<News> NoHtmlNews
        {
            get => _noHtmlNews;
            set => SetProperty(ref _noHtmlNews, value);
        }

        public DelegateCommand<string> DetailedNewsCommand => new DelegateCommand<string>(async (url) =>
        {
            // The first item with that Url wins. No match, or a busy view model, does nothing.
            News news = _news.FirstOrDefault(item => item.Url == url);
            if (IsBusy || news == null)
            {
                return;
            }

            IsBusy = true;
            await NavigationService.NavigateAsync("DetailedNewsPage", ("news", news));
            IsBusy = false;
        });

        public NewsPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue("user", out _user);

            // The status alert waits until the load and its handling have finished.
            await GetNewsAsync();

            // The next step of the experiment waits on the user: the details (Accepted) or the SMTA
            // (Assigned), both reached through the menu.
            if (_user?.Status == AcceptedUserStatus.Accepted)
            {
                await DialogService.DisplayAlertAsync(AppResources.NEWS_CONFIRM_TITLE, AppResources.NEWS_CONFIRM_TEXT, AppResources.OK_TEXT);
            }
            else if (_user?.Status == AcceptedUserStatus.Assigned)
            {
                await DialogService.DisplayAlertAsync(AppResources.NEWS_SMTA_TITLE, AppResources.NEWS_SMTA_TEXT, AppResources.OK_TEXT);
            }
        }

        private async Task GetNewsAsync()
        {
            IsLoading = true;
            var response = await App.ServerDataManager.GetNewsAsync();
            IsLoading = false;

            if (response.IsSuccessful)
            {
                _news = response.Result ?? new List<News>();
                List<string> beanImages = await App.LocalDataManager.GetBeanImagesAsync();

                NoHtmlNews = _news.Select((news, index) => new News
                {
                    Title = news.Title,
                    PublishedDate = news.PublishedDate,
                    Url = news.Url,
                    Image = news.Image,
                    ContentHtml = WebUtility.HtmlDecode(Regex.Replace(news.ContentHtml ?? "", "<[^>]*>", "")).Trim(),
                    NewsBeanImage = beanImages[index % beanImages.Count]
                }).ToList();
            }
            else if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
        }
    }
}
