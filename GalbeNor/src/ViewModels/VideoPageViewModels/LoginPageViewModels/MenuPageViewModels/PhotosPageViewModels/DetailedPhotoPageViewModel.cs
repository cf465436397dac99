/*
 * Shows one photo passed through navigation; its owner can edit or delete it, and anyone can share
 * it. Initialize keeps the user once. OnNavigatedTo reads the photo each time the page appears, so
 * a photo sent back by the modify page replaces the one shown. It then compares the photo's UserId
 * with that user to set IsUserPhoto. Every command returns at once while IsBusy is set. A failed
 * server answer goes to HandleErrorResponse when its status comes from an error, else to
 * HandleHttpResponse, apart from the not-found case of delete.
 */
using System.Net;
using GalbeNor.Model.Photo;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels
{
    /// <summary>
    /// One photo (the "photo" parameter, also when the modify page comes back with it) with its tags,
    /// description and notes. Anyone may share it; only its owner may edit or delete it.
    /// </summary>
    public class DetailedPhotoPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Only its Id is read; it stays null when no "user" parameter came, which keeps
        /// IsUserPhoto false.
        /// </summary>
        User _user;

        Photo _photo;
        public Photo Photo
        {
            get => _photo;
            set => SetProperty(ref _photo, value);
        }

        /// <summary>
        /// The tags as one text: the tags bean and red give "bean, red"; null when the photo has
        /// none.
        /// </summary>
        string _photoTags;
        public string PhotoTags
        {
            get => _photoTags;
            set => SetProperty(ref _photoTags, value);
        }

        string _photoMeta;
        public string PhotoMeta
        {
            get => _photoMeta;
            set => SetProperty(ref _photoMeta, value);
        }

        bool _isUserPhoto;
        public bool IsUserPhoto
        {
            get => _isUserPhoto;
            set => SetProperty(ref _isUserPhoto, value);
        }

        public DelegateCommand EditCommand => new DelegateCommand(async () =>
        {
            if (IsBusy || !IsUserPhoto)
            {
                return;
            }

            IsBusy = true;
            // IsBusy stays set until this navigation completes, so a second tap can't open the
            // modify page twice.
            await NavigationService.NavigateAsync("ModifyPhotoPage", ("photo", Photo));
            IsBusy = false;
        });

        public DelegateCommand DeleteCommand => new DelegateCommand(async () =>
        {
            if (IsBusy || !IsUserPhoto)
            {
                return;
            }

            IsBusy = true;
            // Only a confirmed dialog goes on; on cancel, only IsBusy is reset.
            if (await DialogService.DisplayAlertAsync(AppResources.DETAILEDPHOTO_DELETE_TITLE, AppResources.DETAILEDPHOTO_DELETE_MESSAGE,
                AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE, AppResources.DETAILEDPHOTO_DELETE_NEGATIVE))
            {
                IsLoading = true;
                var response = await App.ServerDataManager.DeletePhotoAsync(Photo.Id);
                IsLoading = false;

                if (response.IsSuccessful)
                {
                    await NavigationService.GoBackAsync();
                }
                else if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else if (response.Status.HttpStatus == HttpStatusCode.NotFound)
                {
                    // A photo the server no longer has is treated like a deleted one: after the
                    // message the page closes.
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.DETAILEDPHOTO_DELETE_ERROR_PHOTONOTFOUND, AppResources.OK_TEXT);
                    await NavigationService.GoBackAsync();
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }
            }
            // Reached on every path, the cancelled dialog included.
            IsBusy = false;
        });

        /// <summary>
        /// Downloads the photo and opens the share sheet with it.
        /// </summary>
        public DelegateCommand ShareCommand => new DelegateCommand(async () =>
        {
            // Photo is null until OnNavigatedTo has received one.
            if (IsBusy || Photo == null)
            {
                return;
            }

            IsBusy = IsLoading = true;
            var response = await ShareUtility.Instance.SharePhotoViaGet(Photo.Url);
            IsBusy = IsLoading = false;

            if (response.IsSuccessful)
            {
                return;
            }

            if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
        });

        public DetailedPhotoPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Initialize runs before the first OnNavigatedTo, so _user is ready when IsUserPhoto
            // is computed there.
            parameters.TryGetValue("user", out _user);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A navigation without a "photo" parameter keeps the photo already shown.
            if (parameters.TryGetValue("photo", out Photo photo))
            {
                Photo = photo;
                PhotoTags = photo.Tags?.Count > 0 ? string.Join(", ", photo.Tags) : null;
                PhotoMeta = photo.Meta?.Count > 0 ? string.Join(", ", photo.Meta) : null;
                // With no user, or a user without an Id, this is false, even when the photo's
                // UserId is also null.
                IsUserPhoto = _user?.Id != null && photo.UserId == _user.Id;
            }
        }
    }
}
