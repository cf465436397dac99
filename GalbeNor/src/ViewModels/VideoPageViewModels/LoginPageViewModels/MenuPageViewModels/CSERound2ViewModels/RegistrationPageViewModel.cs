/*
 * Collects a user's registration for an experiment round and sends it to the server, either as a
 * new registration or as an update. Initialize reads the navigation flags, the user and any seed
 * list, then loads the localized fields and countries from local data before CheckRegistration
 * runs, because that method looks values up in both lists. Both lists are shown by display name,
 * but the server stores English field names and country Alpha codes, so SendCommand and
 * CheckRegistration convert between the two. SendCommand validates the input, builds an
 * ExperimentUser, attaches leftover samples and turns each validation exception into a specific
 * alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Exceptions.RegisterForExperimentExceptions;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.Round2;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using GalbeNor.Utilities.Validators;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
	public class RegistrationPageViewModel : ViewModelBase
	{
		/// <summary>
		/// Set from the "isRegistered" parameter; it decides whether CheckRegistration pre-fills
		/// from the server and whether SendCommand updates or adds.
		/// </summary>
		private bool _isRegistered;
		private bool _old;
		private bool _recover;
		/// <summary>
		/// Holds the registration fetched by CheckRegistration; SendCommand reuses its leftover
		/// samples when no seed list was passed in.
		/// </summary>
		private ExperimentUser _experimentUser;
		/// <summary>
		/// Seed list passed in as the "seeds" parameter; it stays null unless a non-null list
		/// arrives.
		/// </summary>
		private List<SeedExchange> _seeds;

		public bool IsOldUser
		{
			get => _old;
			private set => SetProperty(ref _old, value);
		}

		private User _user;
		private User User
		{
			get => _user;
			// Null and identical values are ignored, so RightEmail keeps the last real user's
			// email as the fallback address in SendCommand.
			set
			{
				if (value != null && value != _user)
				{
					_user = value;
					RightEmail = _user.Email;
				}
			}
		}

		private string _firstName;
		public string FirstName
		{
			get => _firstName;
			set => SetProperty(ref _firstName, value);
		}

		private string _lastName;
		public string LastName
		{
			get => _lastName;
			set => SetProperty(ref _lastName, value);
		}

		private List<LocalizedField> _localizedFields;
		private List<LocalizedField> LocalizedFields
		{
			get => _localizedFields;
			// Rebuilds the display list from each field's CurrentName, keeping the same order, so
			// position i in PresentedFieldList matches position i in LocalizedFields.
			set
			{
				if (value != null && _localizedFields != value)
				{
                    _localizedFields = value;
                    var newPresentedList = new List<string>();
					foreach (LocalizedField f in _localizedFields)
					{
						newPresentedList.Add(f?.CurrentName);
					}
					PresentedFieldList = newPresentedList;
				}
			}
		}

		private List<string> _presentedFieldList;
		public List<string> PresentedFieldList
		{
			get => _presentedFieldList;
			set
			{
				// Each time a new list is stored, the picker defaults to its first entry;
				// CheckRegistration may later replace that choice with the saved field.
				if (SetProperty(ref _presentedFieldList, value))
				{
					SelectedField = _presentedFieldList.First();
				}
			}
		}

		private string _selectedField;
		public string SelectedField
		{
			get => _selectedField;
			set => SetProperty(ref _selectedField, value);
		}

		private string _town;
		public string Town
		{
			get => _town;
			set => SetProperty(ref _town, value);
		}

		private string _zipCode;
		public string ZipCode
		{
			get => _zipCode;
			set => SetProperty(ref _zipCode, value);
		}

		private List<Country> _countries;
		private List<Country> Countries
		{
			get => _countries;
			set
			{
				// Like LocalizedFields, this keeps PresentedCountries in the same order as
				// Countries, so CountryIndex and ResidenceCountryIndex index both lists.
				if (value != null && _countries != value)
				{
					_countries = value;
					var newPresentedCountries = new List<string>();
					foreach (Country c in _countries)
					{
						newPresentedCountries.Add(c?.Name);
					}
					PresentedCountries = newPresentedCountries;
				}
			}
		}

		private List<string> _presentedCountries;
		public List<string> PresentedCountries
		{
			get => _presentedCountries;
			set => SetProperty(ref _presentedCountries, value);
		}

		private int _countryIndex;
		public int CountryIndex
		{
			get => _countryIndex;
			set => SetProperty(ref _countryIndex, value);
		}

		private string _country;
		public string Country
		{
			get => _country;
			set => SetProperty(ref _country, value);
		}

		private string _email;
		public string Email
		{
			get => _email;
			set => SetProperty(ref _email, value);
		}

		private string _rightEmail;
		public string RightEmail
		{
			get => _rightEmail;
			set => SetProperty(ref _rightEmail, value);
		}

		private string _residenceTown;
		public string ResidenceTown
		{
			get => _residenceTown;
			set => SetProperty(ref _residenceTown, value);
		}

		private string _residenceZip;
		public string ResidenceZip
		{
			get => _residenceZip;
			set => SetProperty(ref _residenceZip, value);
		}

		private int _residenceCountryIndex;
		public int ResidenceCountryIndex
		{
			get => _residenceCountryIndex;
			set => SetProperty(ref _residenceCountryIndex, value);
		}

		private string _residenceCountry;
		public string ResidenceCountry
		{
			get => _residenceCountry;
			set => SetProperty(ref _residenceCountry, value);
		}

		private string _fullAddress;
		public string FullAddress
		{
			get => _fullAddress;
			set => SetProperty(ref _fullAddress, value);
		}

		private string _notes;
		public string Notes
		{
			get => _notes;
			set => SetProperty(ref _notes, value);
		}

		/// <summary>
		/// Starts at -1 (nothing chosen); Initialize sets 0. Index 0 is the "no" option and 1 is
		/// "yes" in PresentedSchoolOptions, and SendCommand sends IsSchool as index &gt; 0.
		/// </summary>
		private int _isSchoolIndex = -1;
		public int IsSchoolIndex
		{
			get => _isSchoolIndex;
			set => SetProperty(ref _isSchoolIndex, value);
		}

		public List<string> PresentedSchoolOptions
		{
			get => new List<string>
			{
				AppResources.IS_SCHOOL_NO,
				AppResources.IS_SCHOOL_YES
			};
		}

		public ICommand SendCommand => new DelegateCommand(async () =>
		{
			// Ignores taps while a submission is running, so one tap sends at most one request.
			if (IsBusy) return;
			try
			{
				// Records which validation exception was caught (1 town, 2 zip, 3 country, 4
				// email, 0 none) so the matching alert can be awaited after the inner try.
				int result = 0;
				try
				{
					IsBusy = true;

					// Any exception from validation skips building and sending; only the four
					// types caught below get an alert, and the finally still clears the busy
					// flags.
					ValidateInput();

					var datum = new ExperimentUser
					{
						FirstName = FirstName ?? string.Empty,
						LastName = LastName ?? string.Empty,
						SelectedField = LocalizedFields.Find(f => f.CurrentName == SelectedField).EnglishName,
						Town = Town,
						ZipCode = ZipCode,
						Country = Countries.FirstOrDefault(c => c.Name == Country)?.Alpha,
						Email = !string.IsNullOrWhiteSpace(Email) ? Email : RightEmail,
						ResidenceTown = ResidenceTown ?? string.Empty,
						ResidenceZip = ResidenceZip ?? string.Empty,
						ResidenceCountry = Countries.FirstOrDefault(c => c.Name == ResidenceCountry)?.Alpha,
						FullAddress = FullAddress ?? string.Empty,
						Notes = Notes ?? string.Empty,
						Language = AppResources.Culture.TwoLetterISOLanguageName,
						Round = _user.RoundRegistrationAvailability?.Round,
						IsSchool = IsSchoolIndex > 0
					};

					// Seeds passed from the seed exchange take priority. With no seeds, the
					// samples of the earlier registration are copied. For example, 3 seeds with
					// one marked CanShare send one sample.
					if (_experimentUser != null && _experimentUser.leftover_samples != null && _seeds == null)
					{
						datum.leftover_samples = new List<BeanSample>(_experimentUser.leftover_samples);
					}
					else if (_seeds != null)
					{
						datum.leftover_samples = _seeds.Where(s => s.CanShare).Select(s => s.Sample).ToList();
					}

					IsLoading = true;
					// An existing registration is updated; otherwise it is added with the old-user
					// and recover flags from navigation.
					ServerResponse response =
						_isRegistered
							? await App.ServerDataManager.UpdateRegistrationAsync(datum)
							: await App.ServerDataManager.AddRegistrationAsync(datum, _old, _recover);
					
					IsLoading = false;
					if (response.IsSuccessful)
					{
						await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE,
							AppResources.DATA_SUCCESS,
							AppResources.OK_TEXT);

						var param = new NavigationParameters
						{
							{ "user", User }
						};

						// The absolute URI replaces the navigation stack with the news page and
						// carries the user along.
						await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", param);
					}
					else
					{
						// Failures are split between errors raised by the app or client and HTTP
						// status codes, each with its own handler.
						if (response.Status.IsFromError)
						{
							HandleErrorResponse(response.Status.ErrorStatus);
						}
						else
						{
							HandleHttpResponse(response.Status.HttpStatus);
						}
					}
					IsBusy = false;
				}
				catch (TownException)
				{
					result = 1;
				}
				catch (ZipCodeException)
				{
					result = 2;
				}
				catch (CountryException)
				{
					result = 3;
				}
				catch (Exceptions.EmailException)
				{
					result = 4;
				}

				switch (result)
				{
					case 1:
						await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED,
							AppResources.CONFIRMINFO_TOWN_ERROR,
							AppResources.OK_TEXT);
						break;

					case 2:
						await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED,
							AppResources.CONFIRMINFO_ZIP_ERROR,
							AppResources.OK_TEXT);
						break;

					case 3:
						await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED,
							AppResources.CONFIRMINFO_COUNTRY_ERROR,
							AppResources.OK_TEXT);
						break;

					case 4:
						await DialogService.DisplayAlertAsync(AppResources.CSE_ERROR_REQUIRED,
							AppResources.REGISTRATION_EMAIL_ERROR,
							AppResources.OK_TEXT);
						break;

					default: break;
				}
			}
			finally
			{
				// Runs on every path, including uncaught exceptions, so the page never stays busy
				// or loading.
				IsLoading = IsBusy = false;
			}
		});

		public RegistrationPageViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(navigationService, dialogService)
		{
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);
			IsLoading = true;

			// Defaults the school choice to "no" before any saved value is applied.
			IsSchoolIndex = 0;

			if (parameters.ContainsKey("isRegistered"))
			{
				_isRegistered = parameters.GetValue<bool>("isRegistered");
			}

			if (parameters.ContainsKey("old"))
			{
				IsOldUser = parameters.GetValue<bool>("old");
			}

			if (parameters.ContainsKey("recover"))
			{
				_recover = parameters.GetValue<bool>("recover");
			}

			if (parameters.ContainsKey("user"))
			{
				User = parameters.GetValue<User>("user");
			}

			// A missing or null "seeds" entry leaves _seeds null, so leftover samples come from
			// the saved registration instead.
			if (parameters.TryGetValue<List<SeedExchange>>("seeds", out var seeds))
			{
				if (seeds != null)
				{
					_seeds = seeds;
				}
			}

			// The order matters: both lists must be loaded before CheckRegistration maps saved
			// values onto them.
			LocalizedFields = await App.LocalDataManager.GetLocalizedFieldsAsync();
			Countries = await App.LocalDataManager.GetCountriesAsync();

			await CheckRegistration();

			IsLoading = false;
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);
		}

		/// <summary>
		/// Country is validated through its Alpha code, so a name not in Countries reaches the
		/// validator as null. Email is only checked when typed, because a blank one falls back to
		/// RightEmail.
		/// </summary>
		protected override void ValidateInput()
		{
			var validator = RegisterForExperimentValidator.Instance;
			validator.TownValidation(Town);
			validator.ZipCodeValidation(ZipCode);
			validator.CountryValidation(Countries.FirstOrDefault(c => c.Name == Country)?.Alpha);
			if (!string.IsNullOrEmpty(Email))
			{
				Validator.Instance.EmailValidation(Email);
			}
		}

		private async Task CheckRegistration()
		{
			// Only users already registered have server data to pre-fill.
			if (!_isRegistered) return;

			var response = await App.ServerDataManager.GetRegistrationAsync();
			
			if (response.IsSuccessful && response.Result != null)
			{
				_experimentUser = response.Result;
				FirstName = _experimentUser.FirstName;
				LastName = _experimentUser.LastName;
				// Maps the stored English name back to the current display name; if it is not
				// found, the first-entry default is kept.
				SelectedField = LocalizedFields.Find(f => f?.EnglishName == _experimentUser.SelectedField)?.CurrentName ?? SelectedField;
				Town = _experimentUser.Town;
				ZipCode = _experimentUser.ZipCode;
				Email = _experimentUser.Email;
				ResidenceTown = _experimentUser.ResidenceTown;
				ResidenceZip = _experimentUser.ResidenceZip;
				FullAddress = _experimentUser.FullAddress;
				Notes = _experimentUser.Notes;

				var cCountry = Countries.FirstOrDefault(c => c.Alpha == _experimentUser.Country);
				var rCountry = Countries.FirstOrDefault(c => c.Alpha == _experimentUser.ResidenceCountry);

				Country = cCountry?.Name;
				// Both name and index are set so the picker shows the saved country; a code not in
				// the list gives -1 and a null name.
				CountryIndex = cCountry != null ? Countries.IndexOf(cCountry) : -1;
				ResidenceCountry = rCountry?.Name;
				ResidenceCountryIndex = rCountry != null ? Countries.IndexOf(rCountry) : -1;
				
				// A null IsSchool counts as "no".
				IsSchoolIndex = _experimentUser.IsSchool == true ? 1 : 0;
			}
		}
	}
}
