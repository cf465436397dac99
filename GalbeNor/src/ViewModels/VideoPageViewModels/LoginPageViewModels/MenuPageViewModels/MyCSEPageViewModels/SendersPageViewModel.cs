/*
 * Shows the seed senders fetched from the server and lets the user open one sender's details or a
 * filter page. Initialize loads the list into Senders. OnNavigatedTo loads it into both Senders
 * and the unfiltered copy _allSenders when a refresh key is sent or no copy exists yet. It also
 * applies any SendersFilter passed back. FilterSenders narrows a copy of _allSenders, so every
 * filter starts again from the full list.
 */
namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    #region --Imports--
    using System;
    using System.Collections.Generic;
    using GalbeNor.Manager.Server;
    using GalbeNor.Model;
    using GalbeNor.Model.User;
    using Prism.Commands;
    using Prism.Navigation;
    using P42.Utils;
    using Prism.Services;
    #endregion

    public class SendersPageViewModel : ViewModelBase
    {
        private User _user;
        /// <summary>
        /// Last filter received through navigation; while it is null, FilterCommand sends the user
        /// alone.
        /// </summary>
        private SendersFilter _filter;
        private string _userId;
        /// <summary>
        /// Full list from the last load in OnNavigatedTo; FilterSenders only copies it, so a filter
        /// can be widened later without a new request.
        /// </summary>
        private List<Sender> _allSenders;
        private List<Sender> _senders;
        private bool _sendersPresent;

        #region -- Public properties --

        public string UserId
        {
            get => _userId;
            set => SetProperty(ref _userId, value);
        }

        public List<Sender> Senders
        {
            get => _senders;
            set => SetProperty(ref _senders, value);
        }

        public bool SendersPresent
        {
            get => _sendersPresent;
            set => SetProperty(ref _sendersPresent, value);
        }

        /// <summary>
        /// Each get builds a new command; the IsBusy check stops a second tap from starting another
        /// navigation while one is running.
        /// </summary>
        public DelegateCommand<Sender> DetailedSenderCommand
        {
            get
            {
                return new DelegateCommand<Sender>(async (sender) =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    await NavigationService.NavigateAsync("DetailedSenderPage",
                        ("user", _user),
                        ("sender", sender));

                    IsBusy = false;
                });
            }
        }

        public DelegateCommand<string> FilterCommand
        {
            get
            {
                return new DelegateCommand<string>(async (page) =>
                {
                    if (IsBusy)
                    {
                        return;
                    }

                    IsBusy = true;

                    if (_filter == null)
                    {
                        await NavigationService.NavigateAsync(page, ("user", _user));
                    }
                    else
                    {
                        await NavigationService.NavigateAsync(page, ("user", _user), ("filter", _filter));
                    }

                    IsBusy = false;
                });
            }
        }

        #endregion

        public SendersPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base (navigationService, pageDialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Starts true so the empty state is not shown while loading; below it turns false only
            // when no senders came back.
            SendersPresent = true;

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }

            UserId = _user.Pid;

            IsLoading = true;

            ServerResponse<List<Sender>> serverResponse = await App.ServerDataManager.GetSendersAsync();

            // On failure the status tells whether the error came from an HTTP response or
            // elsewhere, and the matching base handler runs; Senders then keeps its earlier value.
            if (serverResponse.IsSuccessful)
            {
                Senders = serverResponse.Result;
            }
            else if (serverResponse.Status.IsFromHttp)
            {
                HandleHttpResponse(serverResponse.Status.HttpStatus);
            }
            else
            {
                HandleErrorResponse(serverResponse.Status.ErrorStatus);
            }

            if (Senders.IsNullOrEmpty())
            {
                SendersPresent = false;
            }

            IsLoading = false;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Reset on every arrival so the commands respond again after returning from another
            // page.
            IsBusy = false;

            // The server is asked when a refresh key is present or on the first arrival. A failed
            // load leaves _allSenders as an empty list, so later arrivals without refresh do not
            // ask again.
            if (parameters.ContainsKey("refresh") || _allSenders == null)
            {
                IsLoading = true;

                ServerResponse<List<Sender>> response = await App.ServerDataManager.GetSendersAsync();
                if (response.IsSuccessful)
                {
                    Senders = _allSenders = response.Result;
                }
                else
                {
                    _allSenders = new List<Sender>();
                    if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                }

                IsLoading = false;
            }

            if (_user == null && parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // A returned filter replaces the previous one and is applied at once.
            if (parameters.ContainsKey("filter"))
            {
                _filter = parameters.GetValue<SendersFilter>("filter");
                FilterSenders();
            }
        }

        /// <summary>
        /// Applies each set criterion in turn, each keeping only senders that passed the step
        /// before, so all set criteria must hold. A null UserPid, a blank Country or Type, and a
        /// NumberOfSeeds of zero or less are skipped. Example: 10 senders, 4 in the chosen country,
        /// 1 of those with the chosen type, leaves 1. If _allSenders is null or empty, nothing
        /// changes.
        /// </summary>
        private void FilterSenders()
        {
            if (_allSenders != null && _allSenders.Count > 0)
            {
                List<Sender> senders = new List<Sender>(_allSenders);
                List<Sender> dummy = new List<Sender>();
                if (_filter.UserPid != null)
                {
                    foreach (Sender _sender in senders.FindAll(delegate (Sender sender)
                    {
                        // Substring match on the sender's upper-cased Pid, so the filter text may
                        // appear anywhere in it.
                        return sender.Pid.ToUpper().Contains(_filter.UserPid);
                    }))
                    {
                        dummy.Add(_sender);
                    }

                    senders = dummy;
                }

                if (!string.IsNullOrWhiteSpace(_filter.Country))
                {
                    dummy = new List<Sender>();
                    foreach (Sender _sender in senders.FindAll(delegate (Sender sender)
                    {
                        return sender.Country == _filter.Country;
                    }))
                    {
                        dummy.Add(_sender);
                    }

                    senders = dummy;
                }

                if (!string.IsNullOrWhiteSpace(_filter.Type))
                {
                    dummy = new List<Sender>();
                    foreach (Sender _sender in senders.FindAll(delegate (Sender sender)
                    {
                        return sender.GrowthTypes.Contains(_filter.Type);
                    }))
                    {
                        dummy.Add(_sender);
                    }

                    senders = dummy;
                }

                if (_filter.NumberOfSeeds > 0)
                {
                    dummy = new List<Sender>();
                    foreach (Sender _sender in senders.FindAll(delegate (Sender sender)
                    {
                        // Exact count, not a minimum: with 5 set, a sender with 6 seeds is
                        // dropped.
                        return sender.Seeds.Equals(_filter.NumberOfSeeds);
                    }))
                    {
                        dummy.Add(_sender);
                    }

                    senders = dummy;
                }

                Senders = senders;

                // Set both ways because an earlier filter may have left it false.
                if (Senders.IsNullOrEmpty())
                {
                    SendersPresent = false;
                }
                else
                {
                    SendersPresent = true;
                }
            }
        }
    }
}
