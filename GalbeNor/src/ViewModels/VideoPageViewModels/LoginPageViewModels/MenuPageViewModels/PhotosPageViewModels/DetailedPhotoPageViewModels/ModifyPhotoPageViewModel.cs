using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalbeNor.Model.Photo;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels.DetailedPhotoPageViewModels
{
    /// <summary>
    /// The add form, filled with the user's photo (the "photo" parameter); Send updates the photo and
    /// goes back to its details with it.
    /// </summary>
    public class ModifyPhotoPageViewModel : AddPhotoPageViewModel
    {
        Photo _photo;
        public Photo Photo
        {
            get => _photo;
            set => SetProperty(ref _photo, value);
        }

        public ModifyPhotoPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Fills the form in place of the add page's start, which waits for a photo path.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            parameters.TryGetValue("photo", out Photo photo);
            Photo = photo;
            PhotoTitle = photo?.Title;
            PhotoDescription = photo?.Description;
            SelectedPhotoTags = new ObservableCollection<string>(photo?.Tags ?? new List<string>());

            await LoadPhotoFieldsAsync();
            ShowMeta(photo?.Meta);
        }

        protected override async Task SendAsync()
        {
            Photo photo = FormPhoto(new Photo { Id = Photo.Id, PublishedDate = Photo.PublishedDate, Url = Photo.Url, UserId = Photo.UserId });
            if (Succeeded(await App.ServerDataManager.UpdatePhotoAsync(photo)))
            {
                IsLoading = false;
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.MODIFYPHOTO_SUCCESS, AppResources.OK_TEXT);
                await NavigationService.GoBackAsync(new NavigationParameters { { "photo", photo } });
            }
        }
    }
}
