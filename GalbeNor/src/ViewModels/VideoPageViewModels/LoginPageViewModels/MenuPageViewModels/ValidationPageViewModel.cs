/*
 * Lets the user photograph each sample of their round, mark whether the seed package arrived in
 * good condition, and send both to the server. Initialize reads the user from the navigation
 * parameters and asks the server for the round's status. A failed call goes to the base class
 * handlers, and a validated package leads to AlreadyValidatedPage. Otherwise one list item is
 * built per sample ID and the page is shown. The photo, tutorial, help and send commands share
 * IsBusy, so each returns at once while another of them is running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Wrappers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// The check of the received seed package: a photo of each sample of the round and whether the
    /// package arrived in good condition. A package already validated opens AlreadyValidatedPage.
    /// </summary>
    public class ValidationPageViewModel : ViewModelBase
    {
        User _user;
        bool _packageWellness;
        List<ValidationListItemWrapper> _listItems;

        public bool PackageWellness
        {
            get => _packageWellness;
            set => SetProperty(ref _packageWellness, value);
        }

        public List<ValidationListItemWrapper> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        /// <summary>
        /// Each read of the property builds a new command; it flips the flag, which starts as
        /// false.
        /// </summary>
        public ICommand ChangeWellnessCommand => new DelegateCommand(() => PackageWellness = !PackageWellness);

        /// <summary>
        /// A cancelled photo keeps the one the sample had.
        /// </summary>
        public ICommand TakePhotoCommand => new DelegateCommand<ValidationListItemWrapper>(async (item) =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            item.PhotoPath = await App.PhotoManager.TakePhotoAsync(PhotoEnum.WITHOUT_FLOWER) ?? item.PhotoPath;
            IsBusy = false;
        });

        /// <summary>
        /// A cleared photo makes SendCommand refuse to send until a new one is taken.
        /// </summary>
        public ICommand DeletePhotoCommand => new DelegateCommand<ValidationListItemWrapper>((item) => item.PhotoPath = null);

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            await NavigationService.NavigateAsync("WebViewPage", ("url", Helpers.Constants.Strings.ServerBaseUrl + "/sowing/data/tutorial/validation/" + AppResources.Culture.TwoLetterISOLanguageName),
                ("title", AppResources.TUTORIAL), ("arrow", null));
            IsBusy = false;
        });

        public ICommand HelpCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            await NavigationService.NavigateAsync("ContactUsPage", ("user", _user));
            IsBusy = false;
        });

        /// <summary>
        /// Every sample needs its photo; each travels as its JPEG bytes in base64.
        /// </summary>
        public ICommand SendCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            // The check runs before IsBusy is set, so a missing photo shows the alert and leaves
            // the command usable.
            if (ListItems.Any(item => item.PhotoPath == null))
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.TAKE_ALL_PHOTO, AppResources.OK_TEXT);
                return;
            }
            // On success IsBusy is never cleared, because the page is left. Only the failure path
            // at the end resets it.
            IsBusy = IsLoading = true;

            // Every sample becomes one SamplePhoto whose list holds a single base64 string of the
            // whole file. Three samples give three entries with one photo each.
            ValidationPackageWrapper package = new ValidationPackageWrapper
            {
                GoodConditions = PackageWellness,
                SamplePhotos = ListItems.Select(item => new SamplePhoto
                {
                    SampleId = item.Id,
                    Photos = new List<string> { Convert.ToBase64String(File.ReadAllBytes(item.PhotoPath)) }
                }).ToList()
            };
            // The same round that Initialize used to fetch the sample IDs.
            ServerResponse response = await App.ServerDataManager.SetStatusAsync(package, _user.Round);
            IsLoading = false;

            if (response.IsSuccessful)
            {
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                // A path starting with "/" is absolute in Prism, so it replaces the navigation
                // stack rather than pushing onto it.
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", ("user", _user));
                return;
            }
            HandleResponse(response.Status);
            IsBusy = false;
        });

        public ValidationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// The samples are those of the user's current round, read at log-in, whichever round My CSE
        /// shows.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _user = parameters.GetValue<User>("user");
            IsLoading = true;

            ServerResponse<Codes> response = await App.ServerDataManager.GetStatusAsync(_user.Round);
            IsLoading = false;

            if (!response.IsSuccessful)
            {
                HandleResponse(response.Status);
            }
            else if (response.Result.Validated)
            {
                // IsBusy stays set, so the page's guarded commands do nothing while the absolute
                // navigation replaces it.
                IsBusy = true;
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/AlreadyValidatedPage", ("user", _user));
            }
            else
            {
                // Index is the sample's zero-based position in the server's list. The IDs [17, 42]
                // give the items (0, 17) and (1, 42).
                ListItems = response.Result.IDs.Select((id, index) => new ValidationListItemWrapper { Index = index, Id = id }).ToList();
                // IsVisible is set only on this path, so the content appears only for a package
                // that still needs validating.
                IsVisible = true;
            }
        }

        /// <summary>
        /// Error statuses go to HandleErrorResponse with their ErrorStatus; all others go to
        /// HandleHttpResponse with the HTTP status.
        /// </summary>
        private void HandleResponse(ResponseStatus status)
        {
            if (status.IsFromError)
                HandleErrorResponse(status.ErrorStatus);
            else
                HandleHttpResponse(status.HttpStatus);
        }
    }
}
