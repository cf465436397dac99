/*
 * Collects the sign-up form and registers a new account. ExecuteSendCommand runs ValidateInput
 * first, and its catch blocks map each exception type that validation may raise to one translated
 * message. A form that fails a check never reaches the server. A valid form becomes a User sent
 * through RegistrationAsync. On success the user is told and the page pops back; an error status
 * goes to HandleErrorResponse, and any other failure shows a generic failure alert.
 */
using System;
using GalbeNor.Exceptions;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Validators;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels
{
    public class RegistrationAppPageViewModel : ViewModelBase
    {
        string _firstName;
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        string _lastName;
        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        string _country;
        public string Country
        {
            get => _country;
            set => SetProperty(ref _country, value);
        }

        /// <summary>
        /// Optional. The page's hidden date picker holds it at the picker's earliest date until one
        /// is chosen.
        /// </summary>
        DateTime _birthDate;
        public DateTime BirthDate
        {
            get => _birthDate;
            set => SetProperty(ref _birthDate, value);
        }

        string _email;
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        string _confPassword;
        public string ConfPassword
        {
            get => _confPassword;
            set => SetProperty(ref _confPassword, value);
        }

        public DelegateCommand SendCommand
        {
            get;
            private set;
        }

        public RegistrationAppPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            // The command is built once here, unlike the getter-built commands elsewhere, so the
            // page binds to the same instance each time.
            SendCommand = new DelegateCommand(ExecuteSendCommand);
        }

        async void ExecuteSendCommand()
        {
            if (IsBusy)
            {
                return;
            }

            // The first field that fails its check names the error shown; nothing is sent.
            string error = null;
            try
            {
                ValidateInput();
            }
            catch (FirstNameException)
            {
                error = AppResources.REGISTRATION_FIRSTNAME_ERROR;
            }
            catch (LastNameException)
            {
                error = AppResources.REGISTRATION_LASTNAME_ERROR;
            }
            catch (EmailException)
            {
                error = AppResources.REGISTRATION_EMAIL_ERROR;
            }
            catch (PasswordException)
            {
                error = AppResources.REGISTRATION_PASSWORD_ERROR;
            }
            catch (ConfPasswordException)
            {
                error = AppResources.REGISTRATION_CONFPASSWORD_ERROR;
            }
            catch (RegistrationPasswordException)
            {
                error = AppResources.REGISTRATION_REGISTRATIONPASSWORD_ERROR;
            }

            if (error != null)
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, error, AppResources.OK_TEXT);
                return;
            }

            // IsBusy is set only after validation passes, so a rejected form leaves the command
            // usable for another try.
            IsBusy = true;
            IsLoading = true;
            // ConfPassword is not sent; it serves only the checks in ValidateInput. BirthDate is
            // sent as it stands, picked or not.
            var user = new User { FirstName = FirstName, LastName = LastName, Country = Country, BirthDate = BirthDate, Email = Email, Password = Password };
            var response = await App.ServerDataManager.RegistrationAsync(user);
            IsLoading = false;

            if (response.IsSuccessful)
            {
                // The new account must verify its email; the person signs in from the login page.
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.POPREG_SUCCESS_TEXT, AppResources.OK_TEXT);
                await NavigationService.GoBackAsync();
                // IsBusy stays set on success because the page is being left.
                return;
            }
            else if (response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                await DialogService.DisplayAlertAsync(AppResources.POPREG_FAIL_TITLE, AppResources.POPREG_FAIL_TEXT, AppResources.OK_TEXT);
            }
            // Reached only on failure, so clearing the flag lets the user correct the form and
            // send again.
            IsBusy = false;
        }

        protected override void ValidateInput()
        {
            // The checks run in a fixed order: first name, last name, email, password,
            // confirmation, then both passwords together. With an empty first name and a bad
            // email, only the first-name message is shown.
            var registration = RegistrationValidator.Instance;
            registration.FirstNameValidation(FirstName);
            registration.LastNameValidation(LastName);
            // Email and password use the general Validator rather than RegistrationValidator.
            Validator.Instance.EmailValidation(Email);
            Validator.Instance.PasswordValidation(Password);
            registration.ConfPasswordValidation(ConfPassword);
            // The only check that receives both passwords; its failure maps to
            // REGISTRATION_REGISTRATIONPASSWORD_ERROR.
            registration.RegistrationPasswordValidation(Password, ConfPassword);
        }
    }
}
