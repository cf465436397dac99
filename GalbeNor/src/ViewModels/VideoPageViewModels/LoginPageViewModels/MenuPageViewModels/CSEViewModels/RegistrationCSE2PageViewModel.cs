/*
 * Decides where a user goes when registering for a CSE round and which registration actions they
 * are offered. OnNavigatedTo does its work once per instance. It loads the round availability,
 * then either redirects to the already-registered page or the first-round form, or queries the
 * user's earlier participation and round-2 status to set NewRegistration, OldRegistration and
 * Unregister. The commands branch on the stored _currentStatus to choose the next page and pass
 * the user along; StatusRegistrationCommand also passes the status.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Exceptions;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Utilities.Validators;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSEViewModels
{
    public class RegistrationCSE2PageViewModel : ViewModelBase
    {
        #region --- Fields ---
        User _user;
        /// <summary>
        /// Holds the enum's default value until a round-2 status response succeeds. All the
        /// registration commands branch on it.
        /// </summary>
        CSERegistrationStatus _currentStatus;
        bool _newRegistration;
        bool _oldRegistration;
        bool _unregister;
        /// <summary>
        /// Cached after the first successful request and also copied onto the user.
        /// </summary>
        RoundRegistrationAvailability _registrationAvailability;
        #endregion
        #region --- Public properties ---
        public bool NewRegistration
        {
            get => _newRegistration;
            set => SetProperty(ref _newRegistration, value);
        }
        public bool OldRegistration
        {
            get => _oldRegistration;
            set => SetProperty(ref _oldRegistration, value);
        }
        public bool Unregister
        {
            get => _unregister;
            set => SetProperty(ref _unregister, value);
        }
        #endregion

        #region --- Commands ---
        /// <summary>
        /// NotStarted and Revoked both lead to the new pre-registration page, and RegisteredNew
        /// opens RegistrationPage with isRegistered set. Any other status does nothing except clear
        /// IsBusy.
        /// </summary>
        public ICommand NewRegistrationCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            NavigationParameters parameters = new NavigationParameters()
            {
                { "user", _user }
            };

            if (_currentStatus == CSERegistrationStatus.NotStarted)
            {
                await NavigationService.NavigateAsync(nameof(PreNewRegistrationPage), parameters);
            }
            else if (_currentStatus == CSERegistrationStatus.Revoked)
            {
                await NavigationService.NavigateAsync(nameof(PreNewRegistrationPage), parameters);
            }
            else if (_currentStatus == CSERegistrationStatus.RegisteredNew)
            {
                parameters.Add("isRegistered", true);
                await NavigationService.NavigateAsync(nameof(RegistrationPage), parameters);
            }
            IsBusy = false;
        });

        /// <summary>
        /// Works like NewRegistrationCommand but for earlier participants: it goes to the old
        /// pre-registration page, and RegisteredOld takes the place of RegisteredNew.
        /// </summary>
        public ICommand OldRegistrationCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;
            NavigationParameters parameters = new NavigationParameters()
            {
                { "user", _user }
            };

            if (_currentStatus == CSERegistrationStatus.NotStarted)
            {
                await NavigationService.NavigateAsync(nameof(PreOldRegistrationPage), parameters);
            }
            else if (_currentStatus == CSERegistrationStatus.Revoked)
            {
                await NavigationService.NavigateAsync(nameof(PreOldRegistrationPage), parameters);
            }
            else if (_currentStatus == CSERegistrationStatus.RegisteredOld)
            {
                parameters.Add("isRegistered", true);
                await NavigationService.NavigateAsync(nameof(RegistrationPage), parameters);
            }
            IsBusy = false;
        });

        public ICommand StatusRegistrationCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters()
            {
                {"user", _user },
                {"status", _currentStatus }
            };

            await NavigationService.NavigateAsync(nameof(StatusRegistrationPage), parameters);

            IsBusy = false;
        });

        public ICommand UnregisterCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;
            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters()
            {
                {"user", _user }
            };

            // Only a user registered by either path reaches the unregister page; for any other
            // status the command does nothing.
            if (_currentStatus == CSERegistrationStatus.RegisteredNew || _currentStatus == CSERegistrationStatus.RegisteredOld)
            {
                await NavigationService.NavigateAsync(nameof(UnregisterPage), parameters);
            }
            IsBusy = false;
        });
        #endregion
        public RegistrationCSE2PageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A stored user means the page has already loaded, for example when the user navigates
            // back to it, so the requests are not repeated.
            if (_user != null)
            {
                return;
            }

            IsLoading = true;

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            if (_registrationAvailability == null)
            {
                ServerResponse<RoundRegistrationAvailability> roundAvailabilityResponse = await App.ServerDataManager.GetRoundRegistrationAvailability();

                // Error statuses go to the shared handler and keep the user on this page. Any
                // other failure waits one second and sends the user to the already-registered page
                // marked as closed.
                if (!roundAvailabilityResponse.IsSuccessful)
                {
                    if (roundAvailabilityResponse.Status.IsFromError)
                    {
                        HandleResponse(roundAvailabilityResponse.Status);
                        IsLoading = false;
                        return;
                    }
                    else
                    {
                        await Task.Delay(1000);
                        await NavigationService.NavigateAsync("/MenuPage/NavigationPage/AlreadyRegisteredPage", new (string name, object value)[] { ("user", _user), ("registrationClosed", true) });
                        IsLoading = false;
                        return;
                    }
                }

                _registrationAvailability = roundAvailabilityResponse.Result;
                // Copied onto the user, so the pages that receive the user also receive the
                // availability.
                _user.RoundRegistrationAvailability = _registrationAvailability;
            }

            // Example: a user with Round 2 and status Accepted, while availability is at Round 2,
            // has already taken part in this round and is redirected. A user still in NotStarted
            // skips this branch whatever the rounds are.
            if (_user.Round >= _registrationAvailability.Round && _user.Status != AcceptedUserStatus.NotStarted)
            {
                await Task.Delay(1000);
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/AlreadyRegisteredPage", new (string name, object value)[] { ("user", _user) });
            }
            else if (_registrationAvailability.Round == 1 && _registrationAvailability.Running)
            {
                // The first round has no returning participants to tell apart: it has the one
                // registration form of RegisterForExperimentPage.
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/RegisterForExperimentPage", new (string name, object value)[] { ("user", _user) });
            }
            else
            {
                if (!_registrationAvailability.Running)
                {
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/AlreadyRegisteredPage", new (string name, object value)[] { ("user", _user), ("registrationClosed", true) });
                }
                ServerResponse<AcceptedUser> oldCSEStatusResponse = await App.ServerDataManager.CheckUserOldCSEStatusAsync();

                if (oldCSEStatusResponse.IsSuccessful && oldCSEStatusResponse.Result != null)
                {
                    // A null MultiRound counts as a new participant.
                    bool isOldUser = oldCSEStatusResponse.Result.MultiRound ?? false;

                    ServerResponse<StatusRegistrationRound2> statusResponse = await App.ServerDataManager.CheckUserRegistrationRound2Async();

                    if (statusResponse.IsSuccessful && statusResponse.Result != null)
                    {
                        _currentStatus = statusResponse.Result.Status;
                        // NotStarted or Revoked offers the new path to new participants and the
                        // old path to earlier ones. RegisteredNew keeps only the new path and
                        // RegisteredOld only the old one, each for the matching kind of user, and
                        // either registered status enables Unregister. For example, an earlier
                        // participant with RegisteredOld gets OldRegistration and Unregister true
                        // and NewRegistration false.
                        NewRegistration = ((_currentStatus == CSERegistrationStatus.NotStarted || _currentStatus == CSERegistrationStatus.Revoked || _currentStatus == CSERegistrationStatus.RegisteredNew) && !isOldUser);

                        OldRegistration = ((_currentStatus == CSERegistrationStatus.NotStarted || _currentStatus == CSERegistrationStatus.Revoked || _currentStatus == CSERegistrationStatus.RegisteredOld) && isOldUser);

                        Unregister = (_currentStatus == CSERegistrationStatus.RegisteredNew || _currentStatus == CSERegistrationStatus.RegisteredOld);
                    }
                    else
                    {
                        HandleResponse(statusResponse.Status);
                    }
                }
                else
                {
                    HandleResponse(oldCSEStatusResponse.Status);
                }
            }
            IsLoading = false;
        }
        /// <summary>
        /// Sends a status either to the error handler or to the HTTP handler, depending on
        /// IsFromError.
        /// </summary>
        private void HandleResponse(ResponseStatus status)
        {
            if (status.IsFromError)
            {
                HandleErrorResponse(status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(status.HttpStatus);
            }
        }
    }
}
