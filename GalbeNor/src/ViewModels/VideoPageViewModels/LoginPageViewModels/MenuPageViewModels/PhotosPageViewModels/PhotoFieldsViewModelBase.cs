using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalbeNor.Model.Photo;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels
{
    /// <summary>
    /// The tags (tags.json) and the description fields (Descriptions/descriptions*.json) that the
    /// filter, add and modify pages share. A description is a content of the first picker, then a
    /// value of the second picker (or a free text, for a content without values), then the value
    /// types ticked; a photo keeps it as its meta, in that order.
    /// </summary>
    public abstract class PhotoFieldsViewModelBase : ViewModelBase
    {
        PhotoFields _photoFields;

        protected List<string> Tags { get; private set; } = new List<string>();

        List<string> _photoFieldsContentsPresented;
        public List<string> PhotoFieldsContentsPresented
        {
            get => _photoFieldsContentsPresented;
            set => SetProperty(ref _photoFieldsContentsPresented, value);
        }

        string _selectedPhotoFieldContentPresented;
        public string SelectedPhotoFieldContentPresented
        {
            get => _selectedPhotoFieldContentPresented;
            set
            {
                if (SetProperty(ref _selectedPhotoFieldContentPresented, value))
                {
                    PhotoFieldsContent content = SelectedContent;
                    EntryText = null;
                    EntryPlaceholder = content != null && !(content.PhotoFieldsContentValues?.Count > 0) ? content.Name : null;
                    PhotoFieldsContentValuesPresented = content?.PhotoFieldsContentValues?.Count > 0 ? content.PhotoFieldsContentValues.Select(v => v.Name).ToList() : null;
                    SelectedPhotoFieldsContentValuePresented = null;
                }
            }
        }

        List<string> _photoFieldsContentValuesPresented;
        public List<string> PhotoFieldsContentValuesPresented
        {
            get => _photoFieldsContentValuesPresented;
            set => SetProperty(ref _photoFieldsContentValuesPresented, value);
        }

        string _selectedPhotoFieldsContentValuePresented;
        public string SelectedPhotoFieldsContentValuePresented
        {
            get => _selectedPhotoFieldsContentValuePresented;
            set
            {
                if (SetProperty(ref _selectedPhotoFieldsContentValuePresented, value))
                {
                    PhotoFieldsContentValue contentValue = SelectedContent?.PhotoFieldsContentValues?.FirstOrDefault(v => v.Name == value);
                    SelectedPhotoFieldsContentValueTypesPresented = new List<string>();
                    PhotoFieldsContentValueTypesPresented = contentValue?.PhotoFieldsContentValueTypes?.Count > 0 ? contentValue.PhotoFieldsContentValueTypes.Select(t => t.Name).ToList() : null;
                }
            }
        }

        List<string> _photoFieldsContentValueTypesPresented;
        public List<string> PhotoFieldsContentValueTypesPresented
        {
            get => _photoFieldsContentValueTypesPresented;
            set => SetProperty(ref _photoFieldsContentValueTypesPresented, value);
        }

        /// <summary>
        /// The value types ticked: the check boxes add and remove their text in this list.
        /// </summary>
        List<string> _selectedPhotoFieldsContentValueTypesPresented = new List<string>();
        public List<string> SelectedPhotoFieldsContentValueTypesPresented
        {
            get => _selectedPhotoFieldsContentValueTypesPresented;
            set => SetProperty(ref _selectedPhotoFieldsContentValueTypesPresented, value);
        }

        string _entryPlaceholder;
        public string EntryPlaceholder
        {
            get => _entryPlaceholder;
            set => SetProperty(ref _entryPlaceholder, value);
        }

        string _entryText;
        public string EntryText
        {
            get => _entryText;
            set => SetProperty(ref _entryText, value);
        }

        PhotoFieldsContent SelectedContent => _photoFields?.PhotoFieldsContents?.FirstOrDefault(c => c.Name == SelectedPhotoFieldContentPresented);

        protected PhotoFieldsViewModelBase(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// Loads the tags and the description fields; the first picker starts with PHOTOSF_NONE.
        /// </summary>
        protected async Task LoadPhotoFieldsAsync()
        {
            Tags = await App.LocalDataManager.GetTagsAsync();
            _photoFields = await App.LocalDataManager.GetPhotoFieldsAsync();
            PhotoFieldsContentsPresented = new[] { AppResources.PHOTOSF_NONE }.Concat(_photoFields.PhotoFieldsContents.Select(c => c.Name)).ToList();
        }

        /// <summary>
        /// The description chosen: the content, the free text or the value, the value types ticked;
        /// empty when none is chosen.
        /// </summary>
        protected List<string> GetMeta()
        {
            List<string> meta = new List<string>();
            if (SelectedContent == null)
            {
                return meta;
            }

            meta.Add(SelectedContent.Name);
            string choice = EntryPlaceholder != null ? EntryText?.Trim() : SelectedPhotoFieldsContentValuePresented;
            if (!string.IsNullOrEmpty(choice))
            {
                meta.Add(choice);
                meta.AddRange(SelectedPhotoFieldsContentValueTypesPresented);
            }
            return meta;
        }

        /// <summary>
        /// Shows a description kept by GetMeta in the pickers, the entry and the check boxes.
        /// </summary>
        protected void ShowMeta(List<string> meta)
        {
            SelectedPhotoFieldContentPresented = meta?.Count > 0 ? meta[0] : AppResources.PHOTOSF_NONE;
            if (meta == null || meta.Count < 2)
            {
                return;
            }

            if (EntryPlaceholder != null)
            {
                EntryText = meta[1];
                return;
            }
            SelectedPhotoFieldsContentValuePresented = meta[1];
            // A new list, so the check boxes made for this value tick the types it holds.
            SelectedPhotoFieldsContentValueTypesPresented = meta.Skip(2).ToList();
        }
    }
}
