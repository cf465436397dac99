/*
 * Holds the user received through navigation and offers two commands: one opens a tutorial web
 * page in the device's install language, and the other routes to a seed-exchange page. For any
 * page other than the sending page, it first asks the server for a pending exchange recipient. A
 * successful 204 No Content answer opens the chosen page, while any other successful answer
 * diverts to the receiver page with the returned request details. Failures go to the base class
 * error handlers. Both commands check and set the shared IsBusy flag, so a tap while one is
 * running is ignored.
 */
using System;
using System.Net;
using System.Globalization;
using GalbeNor.Resources.Translations;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class CSESeedExchangePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Joined to the server base URL, with the two-letter language code appended, e.g. "en"
        /// gives base + "/sowing/data/tutorial/seedexchange_faq/en".
        /// </summary>
        private const string TutorialPath = "/sowing/data/tutorial/seedexchange_faq/";

        private User _user;
        private string _userId;
        private string _url;

        private User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }
        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }
        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        public System.Windows.Input.ICommand TutorialCommand
        {
            get
            {
                // A new command instance is built each time the getter is read.
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;
                    var navigationParams = new NavigationParameters();
                    // InstalledUICulture is the culture the operating system was installed with,
                    // which can differ from the culture the user has selected.
                    navigationParams.Add("url", Helpers.Constants.Strings.ServerBaseUrl + TutorialPath + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
                    navigationParams.Add("title", AppResources.TUTORIAL);
                    navigationParams.Add("arrow", null);

                    await NavigationService.NavigateAsync("WebViewPage", navigationParams);
                    // IsBusy is cleared only after navigation has been awaited, so taps during the
                    // page transition are ignored.
                    IsBusy = false;
                });
            }
        }

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                return new DelegateCommand<string>(async page =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;
                    // The sending page skips the server check and opens at once, with IsBusy
                    // cleared before navigating.
                    if (page == "SendingSeedsPage")
                    {
                        IsBusy = false;
                        await NavigationService.NavigateAsync(page, ("user", _user));
                        return;
                    }
                    // IsLoading is set only around the server round trip, not for the direct route
                    // above.
                    IsLoading = true;
                    var response = await App.ServerDataManager.GetPendingExchangeRecipient();
                    if (response.IsSuccessful && response.Status.HttpStatus == HttpStatusCode.NoContent)
                    {// Is NoContent --> is free to send
                        IsBusy = false;
                        IsLoading = false;
                        await NavigationService.NavigateAsync(page, ("user", _user));
                    }
                    else if (response.IsSuccessful && response.Status.HttpStatus != HttpStatusCode.NoContent)
                    {// Is not NoContent --> Busy already
                        IsBusy = false;
                        IsLoading = false;
                        // The server result travels under the "requestDetails" key next to the
                        // user.
                        await NavigationService.NavigateAsync("SeedRequestReceiverPage",
                               ("user", _user),
                               ("requestDetails", response.Result)
                               );
                    }
                    else if (response.Status.IsFromError)
                        HandleErrorResponse(response.Status.ErrorStatus);
                    else
                        HandleHttpResponse(response.Status.HttpStatus);
                    // These resets run on every path that reaches here: after the two success
                    // branches they repeat the earlier resets, and after the error handlers they
                    // are the only reset.
                    IsBusy = false;
                    IsLoading = false;
                });
            }
        }


        public CSESeedExchangePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        { }

        /// <summary>
        /// If there is no "user" parameter, User and UserId keep their previous values.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
                UserId = user.Pid;
            }

            // The URL is built whether or not a user was supplied, e.g. base +
            // "/sowing/data/tutorial/seedexchange/fr" for a French install.
            Url = Helpers.Constants.Strings.ServerBaseUrl + "/sowing/data/tutorial/seedexchange/" + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }
    }
}
