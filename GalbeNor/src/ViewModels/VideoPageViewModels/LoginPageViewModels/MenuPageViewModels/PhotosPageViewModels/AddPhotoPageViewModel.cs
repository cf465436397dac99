/*
 * Collects the details of a new photo and uploads it. Initialize takes the image path passed as
 * "photoPath" and loads the form fields through LoadPhotoFieldsAsync. The view edits the title,
 * the description and the chosen tags. SendCommand then runs SendAsync, which gets a signed upload
 * URL and puts the file's bytes there. It then adds a Photo built by FormPhoto, whose Url is that
 * address without its query. Each failed step shows its dialog through Succeeded and stops the
 * sequence.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GalbeNor.Manager.Server;
using GalbeNor.Model.Photo;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels
{
    /// <summary>
    /// A new photo (the resized copy that the photos page passes as "photoPath") with its title,
    /// tags, description and notes. Send uploads the bytes to a signed URL, then adds the photo
    /// with that URL.
    /// </summary>
    public class AddPhotoPageViewModel : PhotoFieldsViewModelBase
    {
        string _photoPath;
        public string PhotoPath
        {
            get => _photoPath;
            set => SetProperty(ref _photoPath, value);
        }

        string _photoTitle;
        public string PhotoTitle
        {
            get => _photoTitle;
            set => SetProperty(ref _photoTitle, value);
        }

        string _photoDescription;
        public string PhotoDescription
        {
            get => _photoDescription;
            set => SetProperty(ref _photoDescription, value);
        }

        /// <summary>
        /// Starts empty and is changed in place by the tag commands, so the view's list updates
        /// through the collection's own change events.
        /// </summary>
        ObservableCollection<string> _selectedPhotoTags = new ObservableCollection<string>();
        public ObservableCollection<string> SelectedPhotoTags
        {
            get => _selectedPhotoTags;
            set => SetProperty(ref _selectedPhotoTags, value);
        }

        /// <summary>
        /// An action sheet of the tags not chosen yet, and a custom tag that the person writes.
        /// </summary>
        public DelegateCommand DisplayTagsCommand => new DelegateCommand(async () =>
        {
            // The choices are the tags from Tags that are not chosen yet, followed by the custom
            // tag entry, so a chosen tag cannot be picked twice from the sheet.
            string[] tags = Tags.Where(tag => !SelectedPhotoTags.Contains(tag)).Concat(new[] { AppResources.ADDPHOTO_CUSTOMTAG_TITLE }).ToArray();
            string tag = await DialogService.DisplayActionSheetAsync(AppResources.ADDPHOTO_SELECTTAG_TEXT, AppResources.POPUP_CANCEL, null, tags);
            if (tag == AppResources.ADDPHOTO_CUSTOMTAG_TITLE)
            {
                // The page dialog service has no prompt, so it is shown on the main page.
                tag = (await Application.Current.MainPage.DisplayPromptAsync(AppResources.ADDPHOTO_CUSTOMTAG_TITLE, AppResources.PHOTO_CUSTOMTAGPHRASE_TEXT,
                    AppResources.OK_TEXT, AppResources.POPUP_CANCEL))?.Trim();
            }
            else if (!tags.Contains(tag))
            {
                // Cancel, or any answer that is not one of the offered choices, ends the command
                // without a change.
                return;
            }

            // A cancelled or blank prompt gives a null or empty tag, which is skipped. A custom
            // tag equal to one already chosen is also skipped, so this path adds no duplicates.
            if (!string.IsNullOrEmpty(tag) && !SelectedPhotoTags.Contains(tag))
            {
                SelectedPhotoTags.Add(tag);
            }
        });

        public DelegateCommand<string> DeleteTagCommand => new DelegateCommand<string>((tag) =>
        {
            SelectedPhotoTags.Remove(tag);
        });

        public DelegateCommand ShareCommand => new DelegateCommand(() =>
        {
            ShareUtility.Instance.SharePhotoViaPhone(PhotoPath);
        });

        public DelegateCommand SendCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;
            }

            // Both flags are cleared here once SendAsync ends, whichever step it stopped at.
            IsBusy = IsLoading = true;
            await SendAsync();
            IsBusy = IsLoading = false;
        });

        public AddPhotoPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue("photoPath", out string photoPath);
            PhotoPath = photoPath;

            await LoadPhotoFieldsAsync();
        }

        /// <summary>
        /// The photo as the form shows it.
        /// </summary>
        protected Photo FormPhoto(Photo photo)
        {
            // Overwrites the form fields on the given photo and returns the same instance. The
            // tags are copied with ToList, so later edits to the chosen tags do not reach the
            // photo.
            photo.Title = PhotoTitle;
            photo.Tags = SelectedPhotoTags.ToList();
            photo.Description = PhotoDescription;
            photo.Meta = GetMeta();
            return photo;
        }

        /// <summary>
        /// Virtual, so a derived view model can replace the send sequence. The three server calls
        /// run in order, and each one runs only after the previous one has succeeded.
        /// </summary>
        protected virtual async Task SendAsync()
        {
            ServerResponse<string> urlResponse = await App.ServerDataManager.GetUploadSignedUrlAsync();
            if (!Succeeded(urlResponse))
            {
                return;
            }

            // File.ReadAllBytes loads the whole image into memory before the upload starts.
            if (!Succeeded(await App.ServerDataManager.PutS3Async(urlResponse.Result, File.ReadAllBytes(PhotoPath))))
            {
                return;
            }

            // The uploaded photo is served at the signed URL without its signature.
            Photo photo = FormPhoto(new Photo { Url = urlResponse.Result.Split('?')[0] });
            if (Succeeded(await App.ServerDataManager.AddPhotoAsync(photo)))
            {
                // The loading state is cleared before the alert, because SendCommand clears it
                // only after GoBackAsync has returned.
                IsLoading = false;
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.ADDPHOTO_SUCCESS, AppResources.OK_TEXT);
                await NavigationService.GoBackAsync();
            }
        }

        /// <summary>
        /// True on success; else the failure's dialog.
        /// </summary>
        protected bool Succeeded(ServerResponse response)
        {
            // Which handler runs depends on IsFromError: error statuses go to HandleErrorResponse,
            // and all others go to HandleHttpResponse.
            if (response.IsSuccessful)
            {
                return true;
            }

            if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
            return false;
        }
    }
}
