/*
 * Lets the user review which seed samples are offered for exchange, then either resume or stop
 * sending on the server. Initialize loads the current sender status into Seeds and fills the
 * confirmation texts, and the choose and toggle commands flip Available on single samples.
 * ConfirmCommand and RetireCommand each refetch the status as a gate, ask for confirmation and
 * send the local list with Status true or false. On success they navigate by absolute path to the
 * sending-seeds page. Server failures are passed to the base class handlers, and IsBusy and
 * IsLoading bracket each operation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalbeNor.Helpers;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class UpdateSeedExchangePageViewModel : ViewModelBase
    {
        /// <summary>
        /// The same dialog service instance given to the base constructor, used here for the yes/no
        /// confirmation prompts.
        /// </summary>
        IPageDialogService _dialogService;
        private User _user;
        /// <summary>
        /// Working list built in Initialize. The commands change Available on its items, and the
        /// send commands put it into the request. It stays null until a successful load, and while
        /// it is null both send commands return at once.
        /// </summary>
        List<SenderBeanSample> _seeds;
        public List<SenderBeanSample> Seeds
        {
            get => _seeds;
            set
            {
                SetProperty(ref _seeds, value);
                RaisePropertyChanged(nameof(Seeds));
            }
        }

        /// <summary>
        /// Confirmation texts. Question, yes and no are filled in Initialize, while the update text
        /// is set just before each prompt to either the update or the stop wording.
        /// </summary>
        private string _displayUpdateText;
        private string _displayQuestion;
        private string _displayYes;
        private string _displayNo;


        public UpdateSeedExchangePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
            _dialogService = dialogService;
        }
        public ICommand ChooseOptionCommand
        {
            get
            {
                return new DelegateCommand<SenderBeanSample>(
                    async (SenderBeanSample seed) =>
                    {
                        // Shows an action sheet with affirmative and negative choices and no
                        // destructive button. Affirmative sets Available to true and negative sets
                        // it to false, while cancel or an empty result leaves the sample
                        // unchanged. For example, choosing negative on an available sample marks
                        // it unavailable.
                        if (IsBusy || (seed == null)) { return; }
                        IsBusy = true;
                        string action = await DialogService.DisplayActionSheetAsync(GalbeNor.Resources.Translations.AppResources.CSE_SHARE,
                            GalbeNor.Resources.Translations.AppResources.POPUP_CANCEL, null,
                            GalbeNor.Resources.Translations.AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE,
                            GalbeNor.Resources.Translations.AppResources.DETAILEDPHOTO_DELETE_NEGATIVE);
                        if (!string.IsNullOrWhiteSpace(action)
                            && (action != GalbeNor.Resources.Translations.AppResources.POPUP_CANCEL))
                        {
                            seed.Available = (action == GalbeNor.Resources.Translations.AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE);
                        }
                            IsBusy = false;
                    });
            }
        }

        public ICommand ToggleOptionCommand
        {
            get
            {
                return new DelegateCommand<SenderBeanSample>(
                    async (SenderBeanSample seed) =>
                    {
                        // Flips Available directly, with no dialog. It checks IsBusy but does not
                        // set it, because nothing here is awaited.
                        if (IsBusy || (seed == null)) { return; }
                        seed.Available = !seed.Available;
                    });
            }
        }
        public ICommand ConfirmCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        // Returns at once while another operation runs, or if Seeds was never
                        // loaded.
                        if (IsBusy || (Seeds == null)) { return; }
                        IsBusy = true;
                        IsLoading = true;
                        // The request is built from the current Seeds. Every sample is sent with
                        // its own Available flag, not only the available ones.
                        SenderStatus newStatus = new SenderStatus
                        {
                            Status = true,
                            Beans = Seeds
                        };
                        // The fetched status serves as a gate only: success is checked, but its
                        // content is not read.
                        ServerResponse<SenderStatus> response = await App.ServerDataManager.GetSenderStatus();
                        if ((response != null) && response.IsSuccessful && (response.Result != null))
                        {
                            // Stays true only when no sample is marked available, which triggers
                            // the error alert below.
                            bool error = true;
                            NavigationParameters navigationParams = new NavigationParameters { { "user", _user } };
                            // Acts on the first available sample only: it prompts once, sends the
                            // whole list and breaks. With samples [A off, B on, C on], A is
                            // skipped, B triggers the prompt and update, and C is never visited.
                            // Declining also breaks but leaves error false, so no error alert
                            // follows.
                            foreach (SenderBeanSample sample in newStatus.Beans)
                            {
                                if (sample.Available)
                                {
                                    error = false;
                                    _displayUpdateText = GalbeNor.Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_TEXT_UPDATE;
                                    bool ok = await _dialogService.DisplayAlertAsync(_displayQuestion, _displayUpdateText, _displayYes, _displayNo);
                                    if (!ok)
                                        break;

                                    ServerResponse sender = await App.ServerDataManager.UpdateSenderStatus(newStatus);
                                    // Loading is cleared as soon as the server replies, before any
                                    // result dialog is shown.
                                    IsLoading = false;

                                    if (sender.IsSuccessful)
                                    {
                                        await DialogService.DisplayAlertAsync(GalbeNor.Resources.Translations.AppResources.SUCCESS_GENERIC_TITLE,
                                            GalbeNor.Resources.Translations.AppResources.SEED_EXCHANGE_STATUS_UPDATE_TEXT,
                                            GalbeNor.Resources.Translations.AppResources.OK_TEXT);
                                        // The leading slash makes this an absolute navigation that
                                        // rebuilds the page stack down to the sending-seeds page,
                                        // with the user passed along.
                                        await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage/CSESeedExchangePage/SendingSeedsPage", navigationParams);
                                    }
                                    else if (sender.Status.IsFromError)
                                    {
                                        // Failures are split by origin: an error status goes to
                                        // HandleErrorResponse, and any other failure passes its
                                        // HTTP status to HandleHttpResponse.
                                        HandleErrorResponse(sender.Status.ErrorStatus);
                                    }
                                    else
                                    {
                                        HandleHttpResponse(sender.Status.HttpStatus);
                                    }
                                    break;
                                }
                            }
                            if (error)
                            {
                                IsLoading = false;
                                await DialogService.DisplayAlertAsync(GalbeNor.Resources.Translations.AppResources.SEED_EXCHANGE_STATUS_RETIRE_ERROR,
                                    GalbeNor.Resources.Translations.AppResources.SEED_EXCHANGE_STATUS_RETIRE_CONFIRM_ERROR_TEXT,
                                    GalbeNor.Resources.Translations.AppResources.OK_TEXT);
                            }
                        }
                        // Reached after every non-throwing path, including a declined prompt or a
                        // failed gate, so both flags are reset.
                        IsBusy = false;
                        IsLoading = false;
                    });
            }
        }

        public ICommand RetireCommand
        {
            get
            {
                return new DelegateCommand(async () =>
               {
                   if (IsBusy || (Seeds == null)) { return; }
                   IsBusy = true;
                   IsLoading = true;
                   // Same request shape as ConfirmCommand, but with Status false. Unlike
                   // ConfirmCommand, no sample has to be available to stop sending.
                   SenderStatus newStatus = new SenderStatus
                   {
                       Status = false,
                       Beans = Seeds
                   };
                   ServerResponse<SenderStatus> response = await App.ServerDataManager.GetSenderStatus();
                   if ((response != null) && response.IsSuccessful && (response.Result != null))
                   {
                       _displayUpdateText = GalbeNor.Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_TEXT_STOP;
                       // Declining leaves the server untouched and falls through to the flag reset
                       // below.
                       bool ok = await _dialogService.DisplayAlertAsync(_displayQuestion, _displayUpdateText, _displayYes, _displayNo);
                       if (ok)
                       {

                           ServerResponse sender = await App.ServerDataManager.UpdateSenderStatus(newStatus);
                           IsLoading = false;
                           if (sender.IsSuccessful)
                           {
                               await DialogService.DisplayAlertAsync(GalbeNor.Resources.Translations.AppResources.SUCCESS_GENERIC_TITLE,
                                   GalbeNor.Resources.Translations.AppResources.SEED_EXCHANGE_STATUS_UPDATE_TEXT,
                                   GalbeNor.Resources.Translations.AppResources.OK_TEXT);
                               NavigationParameters navigationParams = new NavigationParameters { { "user", _user } };
                               await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage/CSESeedExchangePage/SendingSeedsPage", navigationParams);
                           }
                           else if (sender.Status.IsFromError)
                           {
                               // Update failures are split by origin, as in ConfirmCommand.
                               HandleErrorResponse(sender.Status.ErrorStatus);
                           }
                           else
                           {
                               HandleHttpResponse(sender.Status.HttpStatus);
                           }
                       }
                   }
                   else if (response.Status.IsFromError)
                   {
                       // Unlike ConfirmCommand, a failed gate fetch is reported here through the
                       // base handlers.
                       HandleErrorResponse(response.Status.ErrorStatus);
                   }
                   else
                   {
                       HandleHttpResponse(response.Status.HttpStatus);
                   }

                   IsBusy = false;
                   IsLoading = false;
               });
            }
        }

        /// <summary>
        /// Declared async void, so navigation does not wait for the load. Seeds stays null until
        /// the fetch completes, and the send commands return early until then.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // These texts must be in place before ConfirmCommand or RetireCommand shows its
            // prompt.
            _displayQuestion= GalbeNor.Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_QUESTION;
            _displayYes = GalbeNor.Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_YES;
            _displayNo = GalbeNor.Resources.Translations.AppResources.DISPLAY_CONFIRM_SEED_EXCHANGE_NO;

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }
            // IsLoading covers the fetch and is cleared after both the success and the failure
            // branches.
            IsLoading = true;
            ServerResponse<SenderStatus> response = await App.ServerDataManager.GetSenderStatus();
            if ((response != null) && response.IsSuccessful && (response.Result != null))
            {
                var senderList = new List<SenderBeanSample>();
                foreach (var seed in response.Result.Beans)
                {
                    
                    // Each server sample is copied into a new SenderBeanSample, with a null Id
                    // replaced by an empty string. Assigning the finished list to Seeds raises the
                    // change for bindings.
                    senderList.Add(new SenderBeanSample { Id = seed.Id ?? "", Available = seed.Available });
                }
                Seeds = senderList;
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
