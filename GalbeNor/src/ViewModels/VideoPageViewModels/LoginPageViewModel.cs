/*
 * Signs a user in, either automatically from a stored token or from entered credentials, and
 * routes them to the right start page. When a stored jwt is found on arrival, Login runs directly.
 * Entered credentials are validated, saved to secure storage and exchanged for a token before
 * Login runs. Login loads the user info, the accepted-user status and the sowing status in that
 * order, each needing the previous success. It then checks for a pending seed exchange request to
 * choose between the news page and the requests page.
 */
using System;
using GalbeNor.Exceptions;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.Round2;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Validators;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using static System.Net.HttpStatusCode;

namespace GalbeNor.ViewModels.VideoPageViewModels
{
    public class LoginPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts true so an arrival tries the stored token. It turns false when no token is found
        /// or a login fails, and after that arrivals only show the form.
        /// </summary>
        bool _isLogin;
        public bool IsLogin
        {
            get => _isLogin;
            set => SetProperty(ref _isLogin, value);
        }

        string _email;
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public DelegateCommand LoginCommand
        {
            get;
            private set;
        }

        public DelegateCommand<string> NavigationCommand
        {
            get;
            private set;
        }

        public LoginPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            IsLogin = true;
            LoginCommand = new DelegateCommand(ExecuteLoginCommand);
            NavigationCommand = new DelegateCommand<string>(ExecuteNavigationCommand);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Clears the guard that Login and the navigation command set, so the page responds
            // again when the user comes back.
            IsBusy = false;

            if (IsLogin)
            {
                string jwt = await SecureStorage.GetAsync("jwt");
                // if jwt is not null, a user is logged in We can go to news page
                if (jwt != null)
                {
                    Login();
                }
                else
                {
                    IsLogin = false;
                }
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Credentials are cleared from the view model whenever the page is left, so they do
            // not reappear on return.
            Email = null;
            Password = null;
        }

        async void ExecuteLoginCommand()
        {
            if (!IsBusy)
            {
                // Records which validation failed: 0 for none, 1 for email, 2 for password. The
                // dialog is shown after the try, so one switch handles both cases.
                int errorCounter = 0;
                try
                {
                    // Runs before validation, so this preference is removed on every attempt, even
                    // one rejected as invalid input.
                    Preferences.Remove("recovered_2");

                    ValidateInput();
                    // Credentials are stored only after validation passes and before the token
                    // request, which takes no arguments.
                    await SecureStorage.SetAsync("email", Email);
                    await SecureStorage.SetAsync("password", Password);

                    IsLoading = true;
                    var response = await App.ServerDataManager.RequestAccessTokenAsync();
                    IsLoading = false;

                    if (response.IsSuccessful)
                    {
                        Login();
                        return;
                    }
                    else if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                        return;
                    }

                    // Reached only when the request failed with an HTTP status. This class's
                    // override picks the dialog.
                    HandleHttpResponse(response.Status.HttpStatus);
                }
                catch (EmailException)
                {
                    errorCounter = 1;
                }
                catch (PasswordException)
                {
                    errorCounter = 2;
                }

                switch (errorCounter)
                {
                    case 1:
                        await DialogService.DisplayAlertAsync(AppResources.ERROR_LOGIN_TITLE, AppResources.REGISTRATION_EMAIL_ERROR, AppResources.OK_TEXT);
                        break;
                    case 2:
                        await DialogService.DisplayAlertAsync(AppResources.ERROR_LOGIN_TITLE, AppResources.REGISTRATION_PASSWORD_ERROR, AppResources.OK_TEXT);
                        break;
                }
                return;
            }
        }

        protected override void ValidateInput()
        {
            // The catch blocks in ExecuteLoginCommand expect these checks to throw EmailException
            // or PasswordException. The email check runs first, so if it throws, the password is
            // not checked.
            var v = Validator.Instance;
            v.EmailValidation(Email);
            v.PasswordValidation(Password);
        }

        async void Login()
        {
            IsLoading = true;
            ServerResponse<User> infoResponse = await App.ServerDataManager.GetUserInfoAsync();

            if (infoResponse.IsSuccessful)
            {
                // The accepted-user result is merged into the user before the sowing status is
                // attached.
                ServerResponse<AcceptedUser> cseResponse = await App.ServerDataManager.CheckUserCSEStatusAsync(true);

                if(cseResponse.IsSuccessful)
                {
                    infoResponse.Result.StatusFromAcceptedUser(cseResponse.Result);

                    ServerResponse<SowingDataStatus> sowResponse = await App.ServerDataManager.GetSowingStatusAsync(true);
                    IsLoading = false;

                    if (sowResponse.IsSuccessful)
                    {
                        infoResponse.Result.DataStatus = sowResponse.Result;
                        // Blocks the commands while the navigation below is in progress.
                        // OnNavigatedTo clears it if the page is shown again.
                        IsBusy = true;

                        //login succeed, we can go to news page
                        NavigationParameters navigationParam = new NavigationParameters
                        {
                            { "user", infoResponse.Result },
                        };

                        var peresponse = await CheckSeedExchangeRequests();
                        // NoContent, or a failed check (its dialog is shown), opens the news page. A
                        // pending request opens the requests page with the response's Result.
                        if(!peresponse.IsSuccessful || peresponse.Status.HttpStatus == NoContent) 
                        {
                            await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", navigationParam);
                        }
                        else
                        {
                            // Reads back the user stored above, which is infoResponse.Result.
                            var user = navigationParam.GetValue<User>("user");
                            await NavigationService.NavigateAsync("/MenuPage/NavigationPage/SeedExchangeRequestsPage",
                            ("user", user),
                            ("request", peresponse.Result),
                            ("status", true));
                        }
                        return;
                    }
                    // Each failure path passes the status of the step that failed, so the dialog
                    // reflects that step's error.
                    HandleLoginFail(sowResponse.Status);
                    return;
                }
                HandleLoginFail(cseResponse.Status);
                return;
            }

            HandleLoginFail(infoResponse.Status);
        }

        async System.Threading.Tasks.Task<ServerResponse<PendingExchangeRequest>> CheckSeedExchangeRequests()
        {
            // A failure shows its dialog here but still returns the response unchanged, and the
            // spinner is hidden on both paths.
            IsLoading = true;
            ServerResponse<PendingExchangeRequest> response = await App.ServerDataManager.GetPendingRequest();

            if (response.IsSuccessful)
            {
                IsLoading = false;
                return response;
            }

            if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
            IsLoading = false;
            return response;
        }

        async void HandleLoginFail(ResponseStatus response)
        {
            IsLoading = false;
            // Turning IsLogin off stops later arrivals from retrying the stored token.
            IsLogin = false;
            if (response.IsFromError)
            {
                HandleErrorResponse(response.ErrorStatus);
            }
            else 
            { 
                // An Unauthorized status wipes all secure storage, including the stored jwt and
                // credentials, before asking the user to sign in again. Other statuses show the
                // same message without clearing anything.
                if (response.HttpStatus == Unauthorized)
                {
                    SecureStorage.RemoveAll();
                }
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_LOGINAGAIN, AppResources.OK_TEXT);
            }
        }

        /// <summary>
        /// Replaces the base handling on this page. Unauthorized shows the verify message instead
        /// of clearing storage and redirecting, 429 reports too many attempts, and any other status
        /// shows a generic login error.
        /// </summary>
        protected override async void HandleHttpResponse(System.Net.HttpStatusCode status)
        {
            switch (status)
            {
                case System.Net.HttpStatusCode.Unauthorized:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_LOGIN_TITLE, AppResources.ERROR_LOGIN_VERIFY, AppResources.OK_TEXT);
                    break;
                case System.Net.HttpStatusCode.Forbidden:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_LOGIN_TITLE, AppResources.ERROR_LOGIN_CREDENTIALS, AppResources.OK_TEXT);
                    break;
                case (System.Net.HttpStatusCode)429:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_ATTEMPS_TITLE, AppResources.ERROR_ATTEMPS_TEXT, AppResources.OK_TEXT);
                    break;
                default:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_LOGIN_TITLE, AppResources.ERROR_GENERIC_TEXT, AppResources.OK_TEXT);
                    break;
            }
        }

        void ExecuteNavigationCommand(string page)
        {
            // The target path arrives as the command parameter. IsBusy blocks repeated taps until
            // OnNavigatedTo clears it.
            if (!IsBusy)
            {
                IsBusy = true;
                NavigationService.NavigateAsync(page);
            }
        }
    }
}
