/*
 * Registration form for the first round of the experiment. Initialize asks the server whether the
 * user is already registered, then either moves on, loads the country list and shows the form, or
 * reports the error. SendCommand validates town, zip and country, builds an ExperimentUser from
 * the signed-in user plus the form, and posts it. _countries is loaded only in the 404 branch of
 * Initialize and maps the shown names back to Alpha codes, so sending relies on that branch having
 * run. IsBusy blocks repeated sends while a request runs or after the page is left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GalbeNor.Exceptions.RegisterForExperimentExceptions;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Validators;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    /// <summary>
    /// The registration form of the first round: where the beans will grow (town, zip, country).
    /// A user who is already registered is sent on to AlreadyRegisteredPage.
    /// </summary>
    public class RegisterForExperimentPageViewModel : ViewModelBase
    {
        #region --- Fields ---
        /// <summary>
        /// Comes from the "user" navigation parameter, supplies the names and email, and is passed
        /// to every page this one opens.
        /// </summary>
        User _user;
        /// <summary>
        /// The loaded Country objects. PresentedCountries holds only their names, in the same
        /// order.
        /// </summary>
        List<Country> _countries;
        List<string> _presentedCountries;
        string _town;
        string _zipCode;
        string _country;
        #endregion
        #region --- Public properties ---
        public string Town
        {
            get => _town;
            set => SetProperty(ref _town, value);
        }

        public string ZipCode
        {
            get => _zipCode;
            set => SetProperty(ref _zipCode, value);
        }

        /// <summary>
        /// The name picked from PresentedCountries; it is sent as its Alpha code.
        /// </summary>
        public string Country
        {
            get => _country;
            set => SetProperty(ref _country, value);
        }

        public List<string> PresentedCountries
        {
            get => _presentedCountries;
            set => SetProperty(ref _presentedCountries, value);
        }

        public DelegateCommand SendCommand { get; private set; }
        #endregion
        #region --- Constructor ---
        public RegisterForExperimentPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            SendCommand = new DelegateCommand(ExecuteSendCommand);
        }
        #endregion

        /// <summary>
        /// The form shows only once the server has answered that there is no registration yet
        /// (404); a 2xx means there is one.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _user = parameters.GetValue<User>("user");
            // Shows progress during the check. IsVisible stays unset on every branch but the 404,
            // so the form never appears after an error.
            IsLoading = true;

            ServerResponse response = await App.ServerDataManager.CheckUserRegistrationAsync();
            IsLoading = false;

            if (response.IsSuccessful)
            {
                // IsBusy is not cleared here: the absolute URI replaces the whole stack, so this
                // page should accept no further sends.
                IsBusy = true;
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/AlreadyRegisteredPage", ("user", _user));
            }
            else if (response.Status.IsFromHttp && response.Status.HttpStatus == HttpStatusCode.NotFound)
            {
                _countries = await App.LocalDataManager.GetCountriesAsync();
                // The picker shows names only. On send, the picked name is mapped back to its
                // Alpha code through _countries.
                PresentedCountries = _countries.Select(country => country.Name).ToList();
                IsVisible = true;
            }
            else if (response.Status.IsFromError)
            {
                // An exception without an HTTP status goes to the shared error handler, and any
                // other status code to the HTTP handler.
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
        }

        /// <summary>
        /// Names, email and language come from the signed-in user; the form adds the growing site.
        /// </summary>
        private async void ExecuteSendCommand()
        {
            // Rejects taps while a send is running or after the page has moved on.
            if (IsBusy)
                return;
            try
            {
                // A bad field leaves here with one of the exceptions caught below. Its dialog
                // names the field, and nothing is sent.
                ValidateInput();

                // The country is sent as the Alpha code of the picked name. Language is the
                // two-letter code of the app culture, e.g. "es" for Spanish.
                ExperimentUser experimentUser = new ExperimentUser()
                {
                    FirstName = _user.FirstName,
                    LastName = _user.LastName,
                    Email = _user.Email,
                    Town = Town,
                    ZipCode = ZipCode,
                    Country = _countries.First(country => country.Name == Country).Alpha,
                    Language = AppResources.Culture.TwoLetterISOLanguageName
                };
                // Set only after validation succeeds, so a rejected form stays usable without
                // resetting IsBusy in the catches.
                IsBusy = IsLoading = true;

                ServerResponse response = await App.ServerDataManager.RegisterForExperimentAsync(experimentUser);
                IsLoading = false;

                if (response.IsSuccessful)
                {
                    // The user dismisses the confirmation before the news page replaces the stack.
                    // IsBusy stays set, since the page is left.
                    await DialogService.DisplayAlertAsync(AppResources.CSESENT_TITLE, AppResources.CSESENT_TEXT, AppResources.OK_TEXT);
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", ("user", _user));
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
                // Reached only on a failed request, so the user can correct the form and send
                // again.
                IsBusy = false;
            }
            catch (TownException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.CONFIRMINFO_TOWN_ERROR, AppResources.OK_TEXT);
            }
            catch (ZipCodeException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.CONFIRMINFO_ZIP_ERROR, AppResources.OK_TEXT);
            }
            catch (CountryException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.CONFIRMINFO_COUNTRY_ERROR, AppResources.OK_TEXT);
            }
        }

        /// <summary>
        /// Town, zip, then country, first failure only. A country counts once a name of the list is
        /// picked.
        /// </summary>
        protected override void ValidateInput()
        {
            // Each call throws on failure, so a field is checked only when the ones before it
            // pass.
            RegisterForExperimentValidator validator = RegisterForExperimentValidator.Instance;

            validator.TownValidation(Town);
            validator.ZipCodeValidation(ZipCode);
            // A name that is not in the list, or no pick at all, passes a null code to the
            // validator.
            validator.CountryValidation(_countries.FirstOrDefault(country => country.Name == Country)?.Alpha);
        }
    }
}
