/*
 * Lets the user answer whether the sowing used transplantation and sends that answer to the server
 * together with the rest of the sowing data. Initialize takes the user and the SowingData from the
 * navigation parameters. SowingDateCommand then sets the transplantation flag and saves the data
 * through App.ServerDataManager. On success it confirms and moves to MyCSEPage with both objects;
 * on failure it passes the status to the base error handlers.
 */
using System.Windows.Input;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class TransplantationPageViewModel : ViewModelBase
    {
        private User _user;
        private SowingData _data;
        public ICommand SowingDateCommand => new DelegateCommand<string>(async (operation) =>
        {
            // Ignores the tap while a request runs, when the command parameter is blank, or before
            // Initialize has supplied the data.
            if (!IsBusy && !string.IsNullOrWhiteSpace(operation) && _data != null)
            {
                IsBusy = IsLoading = true;

                // Example: the parameter "1" sets true, while "0" or any other non-blank text sets
                // false.
                _data.SowingTransplantation = operation == "1";
                // The flag is set on the shared _data before saving, so the whole object goes to
                // the server, not just the answer.
                ServerResponse response = await App.ServerDataManager.SetDataAsync(_data);

                if (response.IsSuccessful)
                {
                    await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("user", _user);
                    parameters.Add("sowingData", _data);

                    // The path starts with a slash, so Prism rebuilds the stack as menu,
                    // navigation page and MyCSEPage instead of pushing onto it.
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage", parameters);
                }
                else if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    HandleHttpResponse(response.Status.HttpStatus);
                }

                // Runs after success and after both failure branches, so the command works again.
                IsBusy = IsLoading = false;
            }
        });

        public TransplantationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService) { }

        /// <summary>
        /// A missing key leaves its field unchanged, so _data can stay null, and the command then
        /// does nothing.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
            if (parameters.TryGetValue("sowingData", out SowingData data))
            {
                _data = data;
            }
        }
    }
}
