/*
 * Shows one pending seed exchange request received through navigation, along with the user and a
 * tutorial link. Initialize copies the request and its status into bindable properties and records
 * whether the request carries any contact details. The tutorial command opens a language-specific
 * web page and is guarded by IsBusy.
 */
using System;
using System.Globalization;
using GalbeNor.Enumerations;
using GalbeNor.Resources.Translations;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using System.Windows.Input;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class DetailedSeedRequestPageViewModel : ViewModelBase
    {
        private const string TutorialPath = "/sowing/data/tutorial/sendingseeds_2/";
        private User _user;
        private string _userId;
        private PendingExchangeRequest _requestDetails;
        private SeedExchangeStatus _status;
        /// <summary>
        /// Stays true unless a request arrives whose Name and Email are both null.
        /// </summary>
        private bool _contactInformationPresent;

        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }
        public PendingExchangeRequest RequestDetails
        {
            get => _requestDetails;
            set => SetProperty(ref _requestDetails, value);
        }
        public SeedExchangeStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }
        public bool ContactInformationPresent
        {
            get => _contactInformationPresent;
            set => SetProperty(ref _contactInformationPresent, value);
        }

        public DetailedSeedRequestPageViewModel(INavigationService navigationService)
            : base(navigationService)
        { }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // In case it can't get this value, return as default
            ContactInformationPresent = true;
            // Without a "user" parameter, _user and UserId stay unset.
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
                UserId = _user.Pid;
            }
            // Without a "requestDetails" parameter, RequestDetails and Status keep their defaults
            // and ContactInformationPresent stays true.
            if (parameters.TryGetValue("requestDetails", out PendingExchangeRequest requestDetails))
            {
                RequestDetails = requestDetails;
                Status = requestDetails.Status;
                // The flag is cleared only when both fields are null: a request with just a name,
                // or just an email, keeps it true, and empty strings also count as present.
                if (RequestDetails.Name is null && RequestDetails.Email is null)
                {
                    ContactInformationPresent = false;
                }
            }
        }

        public ICommand TutorialCommand
        {
            get
            {
                // Same busy-guarded pattern as the other tutorial commands: the flag is set, the
                // web page is opened, and the flag is cleared after navigation.
                return new DelegateCommand(async () =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;
                    var navigationParams = new NavigationParameters();
                    // For example, a "de" install yields base +
                    // "/sowing/data/tutorial/sendingseeds_2/de".
                    navigationParams.Add("url", Helpers.Constants.Strings.ServerBaseUrl + TutorialPath + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
                    navigationParams.Add("title", AppResources.TUTORIAL);
                    navigationParams.Add("arrow", null);

                    await NavigationService.NavigateAsync("WebViewPage", navigationParams);
                    IsBusy = false;
                });
            }
        }
    }
}
