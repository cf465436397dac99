/*
 * Shows the grower's confirmed sowing layout and leads back into choosing it. Initialize keeps the
 * user passed as "user" and fetches the layout. On success it picks the layout picture, numbers
 * the plot assignments from 1, and only then sets IsVisible. A failure goes to the error or HTTP
 * handler instead. TutorialCommand opens a web tutorial in the device language. NavigationCommand
 * goes to the page named by its parameter, passing the same user.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;
    using GalbeNor.Enumerations;
    using GalbeNor.Manager.Server;
    using GalbeNor.Model;
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    #endregion

    /// <summary>
    /// Shows the confirmed layout (its picture and the variety of each plot) and lets the grower
    /// choose the layout again from the start.
    /// </summary>
    public class ChangeChosenLayoutPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The tutorial address ends with a two-letter language code; for example, "fr" gives
        /// WEBSITE_PATH + "fr".
        /// </summary>
        private static readonly string WEBSITE_PATH =
            "https://tutorials.example/prod/sowing/layout/tutorial/";

        private User _user;
        private ImageSource _layoutImage;
        private List<ListItemWrapper<string>> _listItems;

        #region -- Public properties --

        /// <summary>
        /// The picture of the layout type, named as on SecondLayoutChoosingPage ("free" for Free).
        /// </summary>
        public ImageSource LayoutImage
        {
            get => _layoutImage;
            set => SetProperty(ref _layoutImage, value);
        }

        /// <summary>
        /// Index is the plot number from 1, Item the variety sown there.
        /// </summary>
        public List<ListItemWrapper<string>> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The language comes from CultureInfo.InstalledUICulture, the device's installed UI
            // culture, not from AppResources.Culture as the information page uses.
            await Launcher.OpenAsync(WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

            IsBusy = false;
        });

        public DelegateCommand<string> NavigationCommand
        {
            get
            {
                // The page name comes from the command parameter. IsBusy stops a second navigation
                // while the first is still running.
                return new DelegateCommand<string>(async (page) =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    await NavigationService.NavigateAsync(page, ("user", _user));

                    IsBusy = false;
                });
            }
        }

        #endregion

        public ChangeChosenLayoutPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }

        /// <summary>
        /// The content stays hidden until the layout arrives.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            IsLoading = true;

            ServerResponse<SowingLayout> response = await App.ServerDataManager.GetLayoutAsync();
            // A successful response with a null result is treated like a failure and goes to the
            // status handlers below.
            if (response.IsSuccessful && response.Result != null)
            {
                PlotLayout layout = response.Result.Layout;
                // Free maps to the image file "free"; every other layout uses its enum name as the
                // file name.
                LayoutImage = ImageSource.FromFile(layout == PlotLayout.Free ? "free" : layout.ToString());
                // A null assignment list gives an empty list. Otherwise each variety gets its
                // position plus one, so ["A", "B"] becomes (1, "A") and (2, "B").
                ListItems = (response.Result.Assignments ?? new List<string>())
                    .Select((variety, i) => new ListItemWrapper<string> {Index = i + 1, Item = variety})
                    .ToList();
                IsVisible = true;
            }
            else if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }

            IsLoading = false;
        }
    }
}
