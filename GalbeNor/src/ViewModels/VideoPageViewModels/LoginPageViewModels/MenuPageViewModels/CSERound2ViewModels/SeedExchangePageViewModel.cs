/*
 * Builds a list of the beans the server reports as available, each starting as not shared. The
 * user marks each one as shared or not through an action sheet, then passes the whole list with
 * the user to the registration page. Before fetching, it fills in the server manager's current
 * round from the user's round if none is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalbeNor.Model;
using GalbeNor.Model.Round2;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
    public class SeedExchangePageViewModel : ViewModelBase
    {
        private User _user;

        public List<SeedExchange> Seeds
        {
            get => _seeds;
            set
            {
                SetProperty(ref _seeds, value);
                // FilteredSeeds is computed from Seeds, so bindings are told to re-read it
                // whenever Seeds is replaced.
                RaisePropertyChanged(nameof(FilteredSeeds));
            }
        }

        /// <summary>
        /// Hides entries whose Seed is blank. Beans without a SampleId get an empty Seed, so they
        /// are hidden here but remain in Seeds and are still sent on.
        /// </summary>
        public List<SeedExchange> FilteredSeeds => Seeds?.Where(s => !string.IsNullOrWhiteSpace(s.Seed))?.ToList();

        private List<SeedExchange> _seeds = null;

        public ICommand ChooseOptionCommand => new DelegateCommand<SeedExchange>(async (SeedExchange seed) =>
        {
            if (IsBusy || seed == null) return;

            IsBusy = true;

            // Only the two answer buttons change Share. Cancel or a dismissed sheet leaves the
            // previous value, which starts as the "no" answer.
            string r = await DialogService.DisplayActionSheetAsync(AppResources.CSE_SHARE, AppResources.POPUP_CANCEL, null, AppResources.DETAILEDPHOTO_DELETE_AFFERMATIVE, AppResources.DETAILEDPHOTO_DELETE_NEGATIVE);
            if (!string.IsNullOrWhiteSpace(r) && r != AppResources.POPUP_CANCEL)
            {
                seed.Share = r;
            }

            IsBusy = false;
        });

        public ICommand NavigationCommand => new DelegateCommand(async () =>
        {
            // Waits until the bean list has loaded; a failed fetch leaves Seeds null, so this
            // command does nothing.
            if (IsBusy || Seeds == null) return;

            IsBusy = true;

            var param = new NavigationParameters
            {
                { "user", _user },
                { "seeds", Seeds }
            };

            await NavigationService.NavigateAsync("OldRegistrationPage", param);

            IsBusy = false;
        });

        public SeedExchangePageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            IsLoading = true;
            // Only fills CurrentRound when it is null, so an existing round is kept. It is set
            // before the bean fetch.
            App.ServerDataManager.CurrentRound ??= new Round { Number = _user.Round };

            var serverResponse = await App.ServerDataManager.GetAllAvailableBeansAsync();
            // On any failure Seeds stays null and the page shows no beans.
            if (serverResponse != null && serverResponse.IsSuccessful && serverResponse.Result != null)
            {
                List<SeedExchange> sx = new List<SeedExchange>();
                foreach (BeanSample s in serverResponse.Result)
                {
                    sx.Add(new SeedExchange
                    {
                        Seed = s.SampleId ?? "",
                        Share = AppResources.DETAILEDPHOTO_DELETE_NEGATIVE,
                        Sample = s
                    });
                }

                Seeds = sx;
            }

            IsLoading = false;
        }
    }
}
