using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// Second re-sowing step: one row per plot of the layout, each marked yes or no. The marked
    /// plots go on to ReSowingDatePage, which asks their dates and seed counts.
    /// </summary>
    public class ReSownPlotsPageViewModel : ViewModelBase
    {
        private User _user;
        private SowingData _data;
        private List<ListItemWrapper<string>> _listItems;

        /// <summary>
        /// Index is the plot number from 1 (the key of the SowingData dictionaries), Item its
        /// variety; a plot without a variety can't be marked.
        /// </summary>
        public List<ListItemWrapper<string>> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        public ICommand ChooseReSowingCommand => new DelegateCommand<ListItemWrapper<string>>(item =>
        {
            if (item != null && item.ItemEditable)
            {
                item.ItemProcessable = !item.ItemProcessable;
            }
        });

        /// <summary>
        /// At least one plot must be marked. Every plot's answer is kept in ResowingNeeded.
        /// </summary>
        public ICommand SendCommand => new DelegateCommand(async () =>
        {
            if (IsBusy || ListItems == null || _data == null)
                return;

            IsBusy = true;

            List<ListItemWrapper<string>> reSown = ListItems.Where(item => item.ItemProcessable).ToList();
            if (reSown.Count == 0)
            {
                await DialogService.DisplayAlertAsync(AppResources.ERROR_GENERIC_TITLE, AppResources.REQUIRED_FIELDS, AppResources.OK_TEXT);
            }
            else
            {
                _data.ResowingNeeded = ListItems.ToDictionary(item => item.Index, item => (bool?)item.ItemProcessable);
                NavigationParameters parameters = new NavigationParameters
                {
                    {"user", _user},
                    {"sowingData", _data},
                    {"items", reSown}
                };
                await NavigationService.NavigateAsync("ReSowingDatePage", parameters);
            }

            IsBusy = false;
        });

        public ReSownPlotsPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        /// <summary>
        /// async void: the page shows the loading overlay, and the send button stays hidden, until
        /// the layout arrives.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
            if (parameters.TryGetValue("sowingData", out SowingData data))
            {
                _data = data;
            }

            IsLoading = true;

            ServerResponse<SowingLayout> response = await App.ServerDataManager.GetLayoutAsync();
            if (response.IsSuccessful)
            {
                ListItems = (response.Result?.Assignments ?? new List<string>())
                    .Select((variety, i) => new ListItemWrapper<string>
                    {
                        Index = i + 1, Item = variety, ItemEditable = !string.IsNullOrEmpty(variety)
                    })
                    .ToList();
                IsVisible = ListItems.Count > 0;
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
