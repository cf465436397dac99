/*
 * Collects a re-sowing date and seed count for each listed plot, writes them into the SowingData
 * received on navigation, and sends that whole object to the server. Initialize must run first so
 * that _data, _user and ListItems are set. On success the user is sent to MyCSEPage through an
 * absolute path. On failure the error or HTTP status is passed to the base handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalbeNor.Helpers;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class ReSowingDatePageViewModel : ViewModelBase
    {
        #region Fields

        private User _user;
        private SowingData _data;
        /// <summary>
        /// Backing field for ListItems; it is set through SetProperty so the view is notified of
        /// changes.
        /// </summary>
        private List<ListItemWrapper<string>> _listItems;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the list of items.
        /// </summary>
        public List<ListItemWrapper<string>> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        /// <summary>
        /// Gets the SendComand.
        /// </summary>
        public ICommand SendCommand => new DelegateCommand(async () =>
        {
            // A null or empty list does nothing, so a send with no plots never reaches the server.
            if (!IsBusy && ListItems != null && ListItems.Count > 0)
            {
                IsBusy = IsLoading = true;

                // Both dictionaries are recreated on every send, keyed by each item's Index, so
                // values from an earlier attempt are dropped.
                _data.ResowingDates = new Dictionary<int, DateTime?>();
                _data.ResowingSeeds = new Dictionary<int, int?>();
                try
                {
                    foreach (var item in ListItems)
                    {
                        // Reading .Value on a missing date or number throws
                        // InvalidOperationException, which the catch below handles. Each Index
                        // must be unique, because Dictionary.Add rejects a repeated key.
                        _data.ResowingDates.Add(item.Index, item.SelectedDate.Value);
                        _data.ResowingSeeds.Add(item.Index, item.SelectedNumber.Value);
                    }
                }
                catch (InvalidOperationException)
                {
                    // Shows a fill-in-the-fields alert and stops without sending. Items before the
                    // blank one are already in _data, but the next send rebuilds both
                    // dictionaries.
                    await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.CONTACTUS_FILLFIELD_TEXT, AppResources.OK_TEXT);
                    IsBusy = IsLoading = false;
                    return;
                }

                // Sends all of _data, including values set on earlier pages, not just the
                // re-sowing fields.
                var response = await App.ServerDataManager.SetDataAsync(_data);
                if (response.IsSuccessful)
                {
                    await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);

                    var navParams = new NavigationParameters { { "user", _user } };
                    await NavigationService.NavigateAsync("/MenuPage/NavigationPage/MyCSEPage", navParams);
                }
                else
                {
                    // IsFromError decides whether the ErrorStatus or the HttpStatus handler is
                    // used.
                    if (response.Status.IsFromError)
                    {
                        HandleErrorResponse(response.Status.ErrorStatus);
                    }
                    else
                    {
                        HandleHttpResponse(response.Status.HttpStatus);
                    }
                }

                // Reached after both success and failure. On success, this runs only after
                // navigation has finished.
                IsBusy = IsLoading = false;
            }
        });

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="ReSowingDatePageViewModel" /> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        /// <param name="dialogService">Dialog service.</param>
        public ReSowingDatePageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        { }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the view-model.
        /// </summary>
        /// <param name="parameters">Parameters.</param>
        public override void Initialize(INavigationParameters parameters)
        {
            // Clears IsBusy so the send command works as soon as the page opens.
            IsBusy = false;

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
            if (parameters.TryGetValue("sowingData", out SowingData data))
            {
                _data = data;
            }
            if (parameters.TryGetValue("items", out List<ListItemWrapper<string>> items))
            {
                ListItems = items;
            }
        }

        #endregion
    }
}
