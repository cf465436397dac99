/*
 * Shows an accepted user the CSE contact details the server holds and lets them correct and resend
 * them. On arrival, OnNavigatedTo fetches the stored details and the country list, then fills the
 * form through the private AcceptedUser setter; a user in any other status is sent to the status
 * message page instead. Each field has a Current* value, which holds the stored value or a
 * localized label when there is none, and an editable value that starts as the stored value or
 * empty. SendCommand validates the editable values, posts them, marks the user Confirmed and
 * resets navigation to the news page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalbeNor.Enumerations;
using GalbeNor.Exceptions;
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
    public class ConfirmInfoPageViewModel : ViewModelBase
    {
        #region --- Fields ---
        User _user;
        AcceptedUser _acceptedUser;
        bool _isConfirming;
        string _currentFirstName;
        string _firstName;
        string _currentLastName;
        string _lastName;
        string _currentResicenceTown;
        string _residenceTown;
        string _currentResicenceZip;
        string _residenceZip;
        /// <summary>
        /// The country list from local storage, used to map between Alpha codes and display Names
        /// in both directions.
        /// </summary>
        private List<Country> _countries;
        List<string> _presentedCountries;
        string _residenceCountry;
        string _currentFullAddress;
        string _fullAddress;
        #endregion
        #region --- Public properties ---
        /// <summary>
        /// Write-only. Assigning a different instance refreshes every form field at once. Countries
        /// must already be loaded, because the country lookup reads it; OnNavigatedTo assigns
        /// Countries just before this.
        /// </summary>
        AcceptedUser AcceptedUser
        {
            set
            {
                if (SetProperty(ref _acceptedUser, value))
                {
                    CurrentFirstName = _acceptedUser?.FirstName ?? AppResources.REGISTRATION_FIRSTNAME_FIELD;
                    FirstName = _acceptedUser?.FirstName ?? "";
                    CurrentLastName = _acceptedUser?.LastName ?? AppResources.REGISTRATION_LASTNAME_FIELD;
                    LastName = _acceptedUser?.LastName ?? "";
                    CurrentResidenceTown = _acceptedUser?.Town ?? AppResources.CSE_TOWN_FIELD;
                    ResidenceTown = _acceptedUser?.Town ?? "";
                    CurrentResidenceZip = _acceptedUser?.Zip ?? AppResources.CSE_ZIP_FIELD;
                    ResidenceZip = _acceptedUser?.Zip ?? "";
                    // The server stores a country as an Alpha code, and it is turned into the
                    // matching Name here. An unknown code, like a null user, leaves the localized
                    // label. ValidateInput then rejects that label unless some country bears that
                    // exact name.
                    ResidenceCountry = _acceptedUser == null
                        ? AppResources.CSE_COUNTRY_FIELD
                        : Countries.FirstOrDefault(b => b.Alpha == _acceptedUser.Country)?.Name ?? AppResources.CSE_COUNTRY_FIELD;
                    CurrentFullAddress = _acceptedUser?.FullAddress ?? AppResources.CONFIRMINFO_ADDRESS_FIELD;
                    FullAddress = _acceptedUser?.FullAddress ?? "";
                }
            }
        }

        public bool IsConfirming
        {
            get => _isConfirming;
            set => SetProperty(ref _isConfirming, value);
        }
        public string CurrentFirstName
        {
            get => _currentFirstName;
            set => SetProperty(ref _currentFirstName, value);
        }

        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public string CurrentLastName
        {
            get => _currentLastName;
            set => SetProperty(ref _currentLastName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        public string CurrentResidenceTown
        {
            get => _currentResicenceTown;
            set => SetProperty(ref _currentResicenceTown, value);
        }

        public string ResidenceTown
        {
            get => _residenceTown;
            set => SetProperty(ref _residenceTown, value);
        }

        public string CurrentResidenceZip
        {
            get => _currentResicenceZip;
            set => SetProperty(ref _currentResicenceZip, value);
        }

        public string ResidenceZip
        {
            get => _residenceZip;
            set => SetProperty(ref _residenceZip, value);
        }

        /// <summary>
        /// The private setter ignores null and the list it already holds. Otherwise it rebuilds
        /// PresentedCountries as the names in the same order, so position i of PresentedCountries
        /// names Countries[i]. A null entry adds a null name.
        /// </summary>
        List<Country> Countries
        {
            get => _countries;
            set
            {
                if (value != null && _countries != value)
                {
                    _countries = value;
                    List<string> presentedCountries = new List<string>();

                    foreach (var country in _countries)
                    {
                        presentedCountries.Add(country?.Name);
                    }

                    PresentedCountries = presentedCountries;
                }
            }
        }

        public List<string> PresentedCountries
        {
            get => _presentedCountries;
            set => SetProperty(ref _presentedCountries, value);
        }

        public string ResidenceCountry
        {
            get => _residenceCountry;
            set => SetProperty(ref _residenceCountry, value);
        }

        public string CurrentFullAddress
        {
            get => _currentFullAddress;
            set => SetProperty(ref _currentFullAddress, value);
        }

        public string FullAddress
        {
            get => _fullAddress;
            set => SetProperty(ref _fullAddress, value);
        }
        public DelegateCommand SendCommand { get; private set; }
        #endregion
        #region --- Constructor ---
        public ConfirmInfoPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            SendCommand = new DelegateCommand(ExecuteSendCommand);
        }
        #endregion

        /// <summary>
        /// Because this is async void, the requests finish after the method has returned to the
        /// navigation service. When no user is passed, nothing happens.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");

                // Only an Accepted user gets the form. IsConfirming becomes true only after the
                // details have loaded successfully.
                if (_user.Status == AcceptedUserStatus.Accepted)
                {
                    IsLoading = true;

                    ServerResponse<AcceptedUser> response = await App.ServerDataManager.GetUserCSEInfoAsync();
                    IsLoading = false;

                    if (response.IsSuccessful)
                    {
                        // Countries is assigned before AcceptedUser, so the setter can map the
                        // stored country code to a name.
                        Countries = await App.LocalDataManager.GetCountriesAsync();
                        AcceptedUser = response.Result;
                        IsConfirming = true;
                    }
                    else
                    {
                        // IsFromError separates error statuses from plain HTTP results, and each
                        // is sent to its own handler.
                        if (response.Status.IsFromError)
                        {
                            HandleErrorResponse(response.Status.ErrorStatus);
                        }
                        else
                        {
                            HandleHttpResponse(response.Status.HttpStatus);
                        }
                    }
                }
                else
                {
                    IsBusy = true;

                    NavigationParameters statusParameters = new NavigationParameters()
                    {
                        {"user", _user }
                    };

                    // The leading slash makes Prism navigate absolutely, replacing the navigation
                    // stack, so this page is not left behind it.
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/StatusMessagePage", statusParameters);
                }
            }
        }

        /// <summary>
        /// Validation comes first. ValidateInput throws one of the exception types caught below,
        /// and the first failing field decides which alert is shown, so nothing is sent until every
        /// check passes.
        /// </summary>
        private async void ExecuteSendCommand()
        {
            try
            {
                ValidateInput();

                AcceptedUser acceptedUser = new AcceptedUser()
                {
                    FirstName = FirstName,
                    LastName = LastName,
                    Town = ResidenceTown,
                    Zip = ResidenceZip,
                    Country = Countries.First(b => b.Name == ResidenceCountry).Alpha,
                    FullAddress = FullAddress,
                    Language = AppResources.Culture.TwoLetterISOLanguageName,
                    Status = _user.Status
                };
                IsLoading = true;

                ServerResponse response = await App.ServerDataManager.ConfirmUserCSEInfoAsync(acceptedUser);
                IsLoading = false;

                if (response.IsSuccessful)
                {
                    await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.SEED_EXCHANGE_STATUS_UPDATE_TEXT, AppResources.OK_TEXT);

                    // The status is updated locally, so the user object handed to the news page
                    // already carries the new status.
                    _user.Status = AcceptedUserStatus.Confirmed;

                    IsBusy = true;
                    NavigationParameters mainParameters = new NavigationParameters()
                    {
                        { "user", _user }
                    };

                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", mainParameters);
                }
                else
                {
                    if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                }
            }
            catch (FirstNameException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.REGISTRATION_FIRSTNAME_ERROR, AppResources.OK_TEXT);
            }
            catch (LastNameException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.REGISTRATION_LASTNAME_ERROR, AppResources.OK_TEXT);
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
            catch (FullAddressException)
            {
                await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED, AppResources.CONFIRMINFO_ADDRESS_ERROR, AppResources.OK_TEXT);
            }
        }

        /// <summary>
        /// Checks run in this order: first name, last name, town, zip and country through the
        /// shared validator instances, then the chosen country's presence in Countries, then a
        /// non-blank address. For example, a form whose country still shows its label throws
        /// CountryException at the membership check at the latest.
        /// </summary>
        protected override void ValidateInput()
        {
            RegistrationValidator registrationValidator = RegistrationValidator.Instance;
            RegisterForExperimentValidator registerForExperimentValidator = RegisterForExperimentValidator.Instance;

            registrationValidator.FirstNameValidation(FirstName);
            registrationValidator.LastNameValidation(LastName);
            registerForExperimentValidator.TownValidation(ResidenceTown);
            registerForExperimentValidator.ZipCodeValidation(ResidenceZip);
            registerForExperimentValidator.CountryValidation(ResidenceCountry);

            if (!Countries.Any(b => b.Name == ResidenceCountry))
            {
                throw new CountryException();
            }
            // Whitespace-only counts as missing, so an address of three spaces raises
            // FullAddressException.
            if (string.IsNullOrWhiteSpace(FullAddress))
            {
                throw new FullAddressException();
            }
        }
    }
}
