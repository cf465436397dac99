/*
 * Backs a page that shows one received seed exchange request. Initialize reads the navigation
 * parameters once and copies four things into bindable properties: the user's Pid, the request,
 * its status and whether any contact data exists. Each setter goes through SetProperty, so a bound
 * view refreshes when a value changes.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using GalbeNor.Enumerations;
    using GalbeNor.Model;
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    #endregion

    public class SeedRequestReceiverPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept only so the Pid can be read when the page opens; no other member here reads it.
        /// </summary>
        private User _user;
        private string _userId;
        private PendingExchangeRequest _requestDetails;
        private SeedExchangeStatus _status;
        private bool _contactInformationPresent;

        #region -- Public properties --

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

        #endregion

        public SeedRequestReceiverPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Either key may be missing, and each block is skipped on its own, which leaves its
            // properties at their defaults.
            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
                UserId = _user.Pid;
            }

            if (parameters.TryGetValue("requestDetails", out PendingExchangeRequest requestDetails))
            {
                RequestDetails = requestDetails;
                Status = requestDetails.Status;

                // True when the request has a name or an email that is not blank. A blank Name
                // with a filled Email gives true; both null, empty or only spaces gives false.
                ContactInformationPresent = !string.IsNullOrWhiteSpace(RequestDetails.Name) || !string.IsNullOrWhiteSpace(RequestDetails.Email);
            }
        }
    }
}
