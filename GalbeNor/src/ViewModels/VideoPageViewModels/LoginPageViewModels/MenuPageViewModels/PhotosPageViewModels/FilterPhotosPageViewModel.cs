/*
 * Edits the photo filter and returns it to the previous page under the "filter" parameter.
 * Initialize loads the tags and description fields before it shows the incoming filter. It must,
 * because the tag list is built from the loaded tags and ShowMeta picks a description by name
 * among the loaded fields. PHOTOSF_NONE stands for no tag and no description in the pickers.
 */
using System.Collections.Generic;
using System.Linq;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.PhotosPageViewModels
{
    /// <summary>
    /// The photo filter: only the user's photos, a tag, a description. It opens with the filter in
    /// use and goes back to the photos with the one chosen (Apply) or with none (Reset).
    /// </summary>
    public class FilterPhotosPageViewModel : PhotoFieldsViewModelBase
    {
        User _user;

        bool _isOnlyUserPhotos;
        public bool IsOnlyUserPhotos
        {
            get => _isOnlyUserPhotos;
            set => SetProperty(ref _isOnlyUserPhotos, value);
        }

        List<string> _photoTags;
        public List<string> PhotoTags
        {
            get => _photoTags;
            set => SetProperty(ref _photoTags, value);
        }

        string _selectedTag;
        public string SelectedTag
        {
            get => _selectedTag;
            set => SetProperty(ref _selectedTag, value);
        }

        public DelegateCommand ChangeIsOnlyUserPhotos => new DelegateCommand(() =>
        {
            IsOnlyUserPhotos = !IsOnlyUserPhotos;
        });

        public DelegateCommand ResetFiltersCommand => new DelegateCommand(async () =>
        {
            // A Filter with no field set clears every filter.
            await NavigationService.GoBackAsync(new NavigationParameters { { "filter", new Filter() } });
        });

        public DelegateCommand ApplyFiltersCommand => new DelegateCommand(async () =>
        {
            // An empty description becomes null, so nothing is filtered on it.
            List<string> contents = GetMeta();
            Filter filter = new Filter
            {
                UserId = IsOnlyUserPhotos ? _user?.Id : null,
                Tag = SelectedTag == AppResources.PHOTOSF_NONE ? null : SelectedTag,
                Contents = contents.Count > 0 ? contents : null
            };
            await NavigationService.GoBackAsync(new NavigationParameters { { "filter", filter } });
        });

        public FilterPhotosPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue("user", out _user);
            parameters.TryGetValue("filter", out Filter filter);

            await LoadPhotoFieldsAsync();
            PhotoTags = new[] { AppResources.PHOTOSF_NONE }.Concat(Tags).ToList();
            // Only whether the incoming filter has a UserId matters; on Apply, the id comes from
            // the user passed now.
            IsOnlyUserPhotos = filter?.UserId != null;
            SelectedTag = filter?.Tag ?? AppResources.PHOTOSF_NONE;
            ShowMeta(filter?.Contents);
        }
    }
}
