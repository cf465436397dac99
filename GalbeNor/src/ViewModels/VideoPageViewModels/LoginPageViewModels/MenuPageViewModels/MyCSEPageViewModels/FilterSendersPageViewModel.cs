/*
 * Edits a filter for the sender list: user id, country, growth type and number of seeds. On each
 * navigation to the page, it loads countries and growth types from local data and builds
 * display-name lists and name-to-code lookups. If a "filter" parameter arrived, it shows that
 * filter's values by mapping codes back to names. Apply turns the chosen names back into codes,
 * normalises the user id, and returns a new SendersFilter to the previous page through GoBackAsync
 * under "filter". Reset clears the editable fields.
 */
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class FilterSendersPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The filter received in OnNavigatedTo; its values are copied into the editable properties
        /// there.
        /// </summary>
        private SendersFilter _filter;
        private User _user;
        private string _userPid;
        private List<Country> _countries;
        /// <summary>
        /// Maps each country's display Name to its Alpha code and is rebuilt whenever Countries
        /// gets a new list.
        /// </summary>
        private Dictionary<string, string> _dictionary;
        private Dictionary<string, string> _growthTypeDictionary;
        private List<string> _presentedCountries;
        private List<string> _presentedGrowthTypes;
        private int _countryIndex;
        private int _growthTypeIndex;
        /// <summary>
        /// Holds a display name; it is turned into a code only in ExecuteApplyFiltersCommand.
        /// </summary>
        private string _country;
        private List<GrowthType> _growthTypes;
        /// <summary>
        /// Zero means that no number is set; only positive values are kept.
        /// </summary>
        private int _numberOfSeedsInt;
        private string _type;

        public User User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public string UserPid
        {
            get => _userPid;
            set => SetProperty(ref _userPid, value);
        }

        private List<Country> Countries
        {
            get => _countries;
            set
            {
                // A null list is ignored and assigning the same list again does nothing, so the
                // previous lookups survive both cases. Each Name must be non-null and unique,
                // because Dictionary.Add throws on a null or repeated key.
                if (value != null && _countries != value)
                {
                    _countries = value;
                    List<string> presentedCountries = new List<string>();
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    foreach (var country in _countries)
                    {
                        presentedCountries.Add(country?.Name);
                        dictionary.Add(country?.Name, country?.Alpha);
                    }
                    PresentedCountries = presentedCountries;
                    Dictionary = dictionary;
                }
            }
        }

        private Dictionary<string, string> Dictionary
        {
            get => _dictionary;
            set => SetProperty(ref _dictionary, value);
        }

        private Dictionary<string, string> GrowthTypeDictionary
        {
            get => _growthTypeDictionary;
            set => SetProperty(ref _growthTypeDictionary, value);
        }

        public List<string> PresentedCountries
        {
            get => _presentedCountries;
            set => SetProperty(ref _presentedCountries, value);
        }

        public List<string> PresentedGrowthTypes
        {
            get => _presentedGrowthTypes;
            set => SetProperty(ref _presentedGrowthTypes, value);
        }

        public int CountryIndex
        {
            get => _countryIndex;
            set => SetProperty(ref _countryIndex, value);
        }

        public int GrowthTypeIndex
        {
            get => _growthTypeIndex;
            set => SetProperty(ref _growthTypeIndex, value);
        }

        public string Country
        {
            get => _country;
            set => SetProperty(ref _country, value);
        }

        /// <summary>
        /// Text view of _numberOfSeedsInt: the getter shows 0 as null, so an unset value appears
        /// blank.
        /// </summary>
        public string NumberOfSeeds
        {
            get
            {
                if (_numberOfSeedsInt <= 0)
                    return null;
                return _numberOfSeedsInt.ToString();
            }
            set
            {
                // Only the ends are trimmed. For example, "25." becomes "25" and parses to 25,
                // while " 1,500 " becomes "1,500", which the default integer parse rejects, giving
                // 0. "-3" parses but fails the v > 0 check, which also gives 0.
                value = value?.Trim(new char[] { '.', ',', ' ' });
                if (int.TryParse(value, out var v) && v > 0)
                {
                    _numberOfSeedsInt = v;
                }
                else
                {
                    _numberOfSeedsInt = 0;
                    value = null;
                }

                // Raised even when the number is unchanged, so the bound entry re-reads the getter
                // and shows the normalised text, e.g. "25." is redisplayed as "25" and rejected
                // input as blank.
                RaisePropertyChanged(nameof(NumberOfSeeds));
            }
        }

        public List<GrowthType> GrowthTypes
        {
            get => _growthTypes;
            set
            {
                // Follows the same rules as Countries: a null list or the same list is ignored,
                // and growth type names must be non-null and unique.
                if (value != null && _growthTypes != value)
                {
                    _growthTypes = value;
                    List<string> growthTypes = new List<string>();
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    foreach (var growthType in _growthTypes)
                    {
                        growthTypes.Add(growthType?.Name);
                        dictionary.Add(growthType?.Name, growthType?.Alpha);
                    }

                    PresentedGrowthTypes = growthTypes;
                    GrowthTypeDictionary = dictionary;
                }
            }
        }

        public string Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        public FilterSendersPageViewModel(INavigationService navigationService,
            IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
            // Both constructors create the same two commands; this one also passes a dialog
            // service to the base.
            ApplyFiltersCommand = new DelegateCommand(ExecuteApplyFiltersCommand);
            ResetFiltersCommand = new DelegateCommand(ExecuteResetFiltersCommand);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("user", out User user))
            {
                User = user;
            }
        }

        /// <summary>
        /// Runs on each navigation to the page and, being async void, returns before the local
        /// lists have loaded.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.ContainsKey("user"))
            {
                // Writes the field directly, so bindings on User get no change notification from
                // this assignment.
                _user = parameters.GetValue<User>("user");
            }

            // Both lists must be loaded before the filter is read, because its codes are
            // translated back to names through them.
            Countries = await App.LocalDataManager.GetCountriesAsync();
            GrowthTypes = await App.LocalDataManager.GetGrowthTypesAsync();
            if (parameters.ContainsKey("filter"))
            {
                _filter = parameters.GetValue<SendersFilter>("filter");
                if (_filter.UserPid != null)
                {
                    UserPid = _filter.UserPid;
                }

                if (_filter.Country != null)
                {
                    // The code is matched against each Alpha; an unknown code leaves Country null.
                    Country = Countries?.FirstOrDefault(t => t.Alpha == _filter.Country)?.Name ?? null;
                }

                if (_filter.Type != null)
                {
                    Type = GrowthTypes?.FirstOrDefault(t => t.Alpha == _filter.Type)?.Name ?? null;
                }
                // A zero or negative count leaves NumberOfSeeds as it was.
                if (_filter.NumberOfSeeds > 0)
                {
                    // Goes through the setter, which parses the text back into _numberOfSeedsInt.
                    NumberOfSeeds = _filter.NumberOfSeeds.ToString();
                }
            }
        }

        public DelegateCommand ApplyFiltersCommand { get; private set; }

        public DelegateCommand ResetFiltersCommand { get; private set; }

        public FilterSendersPageViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            ApplyFiltersCommand = new DelegateCommand(ExecuteApplyFiltersCommand);
            ResetFiltersCommand = new DelegateCommand(ExecuteResetFiltersCommand);
        }

        private void ExecuteApplyFiltersCommand()
        {
            if (!IsBusy)
            {
                IsBusy = true;
                string country = null;
                string type = null;
                if (_country != null)
                {
                    // TryGetValue leaves country null when the chosen name is not a key.
                    Dictionary.TryGetValue(_country, out country);
                }
                if (_type != null)
                {
                    GrowthTypeDictionary.TryGetValue(_type, out type);
                }
                var filter = new SendersFilter
                {
                    UserPid = _userPid,
                    Country = country,
                    Type = type,
                    NumberOfSeeds = _numberOfSeedsInt
                };
                if (filter.UserPid != null)
                {
                    // Only a non-null id is normalised, e.g. " ab12 " becomes "AB12". An id made
                    // only of spaces becomes an empty string, not null.
                    filter.UserPid = _userPid.ToUpper().Trim();
                }
                var parameters = new NavigationParameters();
                parameters.Add("filter", filter);
                // The call is not awaited, so the command returns before the navigation finishes.
                NavigationService.GoBackAsync(parameters);
            }
        }

        private void ExecuteResetFiltersCommand()
        {
            // Clears the user id, country, type and number of seeds; the two index properties are
            // left unchanged.
            UserPid = null;
            Country = null;
            Type = null;
            // Passing null through the setter fails the parse and sets _numberOfSeedsInt to 0.
            NumberOfSeeds = null;
        }
    }
}
