/*
 * Loads the sowing layout from the server, shows one row per assignment slot, lets the user pick a
 * sample code for each slot from an action sheet, and sends the completed list back. Initialize
 * fills _user, Layout and Codes, and setting Layout in turn builds ListItems. IsVisible is true
 * only when both the layout and the codes arrived. SendCommand reads ListItems in order and posts
 * them as a new SowingLayout. It then refreshes the user's status and navigates with an absolute
 * path to MyCSEPage. Server failures go to HandleErrorResponse or HandleHttpResponse, depending on
 * whether the status came from an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class DesignPageViewModel : ViewModelBase
    {
        public DesignPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// _user comes from the "user" navigation parameter, is updated from the server after a
        /// successful send and is passed on to MyCSEPage.
        /// </summary>
        private User _user;
        private SowingLayout _layout;
        private List<ListItemWrapper<string>> _listItems;
        private Codes _codes;

        /// <summary>
        /// The private setter builds ListItems from the assignments. A null layout, null
        /// assignments or an empty list are ignored, leaving both _layout and ListItems unchanged,
        /// so Layout can stay null and keep the page hidden in Initialize.
        /// </summary>
        private SowingLayout Layout
        {
            get => _layout;
            set
            {
                if (value != null && value.Assignments != null && value.Assignments.Count > 0)
                {
                    _layout = value;
                    List<ListItemWrapper<string>> list = new List<ListItemWrapper<string>>();
                    for (int i = 0; i < _layout.Assignments.Count; i++)
                    {
                        // Index is 1-based for display: three assignments give rows 1, 2 and 3,
                        // each starting with the assignment string the server sent.
                        list.Add(new ListItemWrapper<string>()
                        {
                            Index = i + 1,
                            Item = _layout.Assignments.ElementAtOrDefault(i)
                        });
                    }

                    // A new list instance is assigned rather than the old one being changed, so
                    // SetProperty sees a different value and raises the change.
                    ListItems = list;
                }
            }
        }

        public List<ListItemWrapper<string>> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        public Codes Codes
        {
            get => _codes;
            set => SetProperty(ref _codes, value);
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The tutorial address ends in the installed UI culture's two-letter code, for example
            // "es", and Launcher opens it outside the app.
            await Launcher.OpenAsync(WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

            IsBusy = false;
        });

        /// <summary>
        /// The chosen code is written into the tapped row; Cancel or a dismissed sheet (null)
        /// leaves the row's current value as it is.
        /// </summary>
        public ICommand ChooseCodeCommand => new DelegateCommand<ListItemWrapper<string>>(async (element) =>
        {
            string result = await DialogService.DisplayActionSheetAsync("", AppResources.POPUP_CANCEL, null,
                Codes.IDs.ToArray());

            if (result != null && result != AppResources.POPUP_CANCEL)
            {
                element.Item = result;
            }
        });

        public ICommand SendCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The loop stops at the first row with no code, so ids is used only when every row has
            // one; an absent or empty list also counts as incomplete and leads to the
            // required-fields alert.
            bool allCorrect = true;
            List<string> ids = new List<string>();
            if (ListItems != null && ListItems.Count > 0)
            {
                foreach (ListItemWrapper<string> item in ListItems)
                {
                    if (string.IsNullOrEmpty(item.Item))
                    {
                        allCorrect = false;
                        break;
                    }

                    ids.Add(item.Item);
                }
            }
            else
            {
                allCorrect = false;
            }

            if (allCorrect)
            {
                // ids keep the row order, so the server receives the codes in the same order as
                // the assignments it sent.
                SowingLayout layout = new SowingLayout {Assignments = ids};
                IsLoading = true;
                ServerResponse response = await App.ServerDataManager.SetAssignmentsAsync(layout);
                if (response.IsSuccessful)
                {
                    // A second call refreshes the user's status after the assignments are stored;
                    // the user is updated and the success alert shown only when both calls
                    // succeed.
                    ServerResponse<AcceptedUser> r_response =
                        await App.ServerDataManager.CheckUserCSEStatusAsync(false);
                    if (r_response.IsSuccessful)
                    {
                        _user.StatusFromAcceptedUser(r_response.Result);
                        await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE,
                            AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                        // The leading slash makes this an absolute Prism navigation, replacing the
                        // current stack with MenuPage, NavigationPage and MyCSEPage.
                        await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage",
                            ("user", _user));
                    }
                    else if (r_response.Status.IsFromError)
                    {
                        HandleErrorResponse(r_response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(r_response.Status.HttpStatus);
                    }
                }
                else if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }

                // IsLoading covers only the server calls, while IsBusy blocks a second tap for the
                // whole command, including the validation alert.
                IsLoading = false;
            }
            else
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.REQUIRED_FIELDS,
                    AppResources.OK_TEXT);
            }

            IsBusy = false;
        });

        /// <summary>
        /// This is async void so it can override Prism's Initialize; the page fills in when the
        /// response arrives.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            IsLoading = true;

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            ServerResponse<SowingLayout> response = await App.ServerDataManager.GetLayoutAsync();
            if (response.IsSuccessful)
            {
                Layout = response.Result;
                Codes = response.Result.EnabledSamplesCodes;
            }
            else if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }

            // Example: a successful response whose Assignments list is empty leaves Layout null,
            // so the page stays hidden even though Codes was set.
            IsVisible = Codes != null && Layout != null;

            IsLoading = false;
        }

        private static readonly string WEBSITE_PATH =
            "https://tutorials.example/prod/sowing/layout/assignments/tutorial/";
    }
}
