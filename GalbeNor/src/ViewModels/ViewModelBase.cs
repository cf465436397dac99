/*
 * Shared base for the page view models. It holds bindable page state, the navigation and dialog
 * services, and the common handling of failed server responses. Subclasses override the navigation
 * hooks and the handlers, and they set IsBusy and IsLoading around their own work.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using GalbeNor.Resources.Translations;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels
{
    public class ViewModelBase : BindableBase, IInitialize, INavigationAware, IDestructible, IInitializeAsync
    {
        bool _isVisible;
        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// A plain re-entry guard for commands. Unlike IsLoading, it raises no change notification,
        /// so bindings never see it change.
        /// </summary>
        protected bool IsBusy { get; set; }

        bool _isLoading;
        /// <summary>
        /// Bound by LoadingPage to show its overlay and spinner while a request runs.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        protected INavigationService NavigationService { get; private set; }

        protected IPageDialogService DialogService { get; private set; }

        string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>
        /// DialogService stays null with this constructor, so a subclass built through it must not
        /// use the dialog-based handlers.
        /// </summary>
        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public ViewModelBase(INavigationService navigationService, IPageDialogService dialogService)
        {
            NavigationService = navigationService;
            DialogService = dialogService;
        }

        protected virtual void ValidateInput()
        {

        }

        protected virtual async void HandleHttpResponse(HttpStatusCode status)
        {
            // Unauthorized clears secure storage and the current round, then shows a dialog. The
            // absolute path resets the stack to the login page, and IsBusy is set first so the
            // current page ignores further commands.
            if (status == HttpStatusCode.Unauthorized)
            {
                //clear access token and go to login screen
                SecureStorage.RemoveAll();
                App.ServerDataManager.CurrentRound = null;

                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_LOGINAGAIN, AppResources.OK_TEXT);
                IsBusy = true;
                await NavigationService.NavigateAsync("/NavigationPage/LoginPage");
                return;
            }

            await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_GENERIC_TEXT, AppResources.OK_TEXT);
        }

        protected virtual async void HandleErrorResponse(Enumerations.ResponseError error)
        {
            // Only NoInternet and GenericException show a dialog. Any other error value passes
            // without a message.
            switch(error)
            {
                case Enumerations.ResponseError.NoInternet:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_CONNECTION_TEXT, AppResources.OK_TEXT);
                    break;
                case Enumerations.ResponseError.GenericException:
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_GENERIC_TEXT, AppResources.OK_TEXT);
                    break;
            }
        }

        public virtual void Initialize(INavigationParameters parameters)
        {
            
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            
        }

        public virtual void Destroy()
        {
        }

        public virtual Task InitializeAsync(INavigationParameters parameters)
        {
            return Task.CompletedTask;
        }
    }
}
