using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalbeNor.Enumerations;
using GalbeNor.Model;
using GalbeNor.Model.Photo;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels
{
    /// <summary>
    /// The participants' photos, narrowed by the filter that the filter page sends back. The list is
    /// loaded again each time the page is shown, so a photo added, changed or deleted shows at once.
    /// </summary>
    public class PhotosPageViewModel : ViewModelBase
    {
        User _user;
        Filter _filter = new Filter();

        List<Photo> _currentPhotos;
        public List<Photo> CurrentPhotos
        {
            get => _currentPhotos;
            set => SetProperty(ref _currentPhotos, value);
        }

        public DelegateCommand FilterCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            await NavigationService.NavigateAsync("FilterPhotosPage", ("filter", _filter), ("user", _user));
            IsBusy = false;
        });

        public DelegateCommand<Photo> DetailedImageCommand => new DelegateCommand<Photo>(async (photo) =>
        {
            if (IsBusy || photo == null)
            {
                return;
            }

            IsBusy = true;
            await NavigationService.NavigateAsync("DetailedPhotoPage", ("photo", photo), ("user", _user));
            IsBusy = false;
        });

        /// <summary>
        /// Camera or gallery; the photo taken or picked, resized, opens the add page. A cancel or no
        /// photo leaves the list.
        /// </summary>
        public DelegateCommand AddPhotoCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            string answer = await DialogService.DisplayActionSheetAsync(AppResources.POPUP_TITLE, AppResources.POPUP_CANCEL, null,
                AppResources.POPUP_PHOTO, AppResources.POPUP_GALLERY);
            if (answer == AppResources.POPUP_PHOTO || answer == AppResources.POPUP_GALLERY)
            {
                string photoPath = await App.PhotoManager.TakePhotoAsync(answer == AppResources.POPUP_PHOTO ? PhotoEnum.WITHOUT_FLOWER : PhotoEnum.GALLERY);
                if (photoPath != null)
                {
                    await NavigationService.NavigateAsync("AddPhotoPage", ("photoPath", photoPath), ("user", _user));
                }
            }
            IsBusy = false;
        });

        public PhotosPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue("user", out _user);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("filter", out Filter filter))
            {
                _filter = filter ?? new Filter();
            }
            await GetPhotosAsync();
        }

        private async Task GetPhotosAsync()
        {
            IsLoading = true;
            var response = await App.ServerDataManager.GetPhotosAsync();
            IsLoading = false;

            if (response.IsSuccessful)
            {
                CurrentPhotos = (response.Result ?? new List<Photo>()).Where(IsInFilter).ToList();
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

        /// <summary>
        /// The user's own photos only when the filter names the user, the photos with the tag, the
        /// photos whose meta holds every content of the description.
        /// </summary>
        private bool IsInFilter(Photo photo)
        {
            return (_filter.UserId == null || photo.UserId == _filter.UserId)
                && (_filter.Tag == null || photo.Tags?.Contains(_filter.Tag) == true)
                && (_filter.Contents == null || _filter.Contents.All(content => photo.Meta?.Contains(content) == true));
        }
    }
}
