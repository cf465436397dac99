/*
 * Validates an entered email, asks the server to send a password reset for it, and returns to the
 * previous page on success. A validation failure or a failed request keeps the user on the page
 * and shows a dialog.
 */
using System;
using GalbeNor.Exceptions;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Validators;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels
{
    public class ForgotPasswordPageViewModel : ViewModelBase
    {
        string _email;
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public DelegateCommand ResetPasswordCommand
        {
            get;
            private set;
        }

        public ForgotPasswordPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
            ResetPasswordCommand = new DelegateCommand(ExecuteResetPasswordCommand);
        }

        async void ExecuteResetPasswordCommand()
        {
            try
            {
                // An invalid email is expected to throw EmailException, which skips the request
                // and leads to the email error dialog below.
                ValidateInput();

                IsLoading = true;
                var response = await App.ServerDataManager.ResetPasswordAsync(Email);
                IsLoading = false;

                if (response.IsSuccessful)
                {
                    await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.POPREG_PASSWORD, AppResources.OK_TEXT);

                    IsBusy = true;
                    await NavigationService.GoBackAsync();
                }
                else if (response.Status.IsFromError)
                {
                    HandleErrorResponse(response.Status.ErrorStatus);
                }
                else
                {
                    // Failures that are not reported as errors get a generic message here rather
                    // than the shared HandleHttpResponse. So an Unauthorized status neither clears
                    // storage nor redirects to login.
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.ERROR_GENERIC_TEXT, AppResources.OK_TEXT);
                }
            }
            catch (EmailException)
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.REGISTRATION_EMAIL_ERROR, AppResources.OK_TEXT);
            }
        }

        /// <summary>
        /// Only the email is checked, since this page takes no password.
        /// </summary>
        protected override void ValidateInput()
        {
            Validator.Instance.EmailValidation(Email);
        }
    }
}
