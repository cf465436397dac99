/*
 * Lets the user pick a field from a localized list and registers that choice with the server.
 * Initialize stores the user and an optional seed list from the navigation parameters, then loads
 * the localized fields. Assigning LocalizedFields rebuilds the display names, and that preselects
 * the first name. SendCommand maps the chosen display name back to its field and sends the English
 * name, language, round and shareable seed samples. On success it opens the news page with the
 * same user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.Round2;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels
{
    public class ChoosingTerrainPageViewModel : ViewModelBase
    {
        #region Private Members
        User _user;
        List<SeedExchange> _seeds = null;

        List<LocalizedField> _localizedFields;
        List<string> _presentedFieldList;
        string _selectedField;
        #endregion

        #region Getter and Setter
        /// <summary>
        /// Ignores null and the same list. Otherwise it rebuilds the display names in the same
        /// order, with a null entry for each null field, and assigning them triggers the first-item
        /// preselection.
        /// </summary>
        List<LocalizedField> LocalizedFields
        {
            get => _localizedFields;
            set
            {
                if (value != null && _localizedFields != value)
                {
                    _localizedFields = value;
                    List<string> names = new List<string>();
                    foreach (LocalizedField field in _localizedFields)
                    {
                        names.Add(field?.CurrentName);
                    }
                    PresentedFieldList = names;
                }
            }
        }

        public List<string> PresentedFieldList
        {
            get => _presentedFieldList;
            set
            {
                if (SetProperty(ref _presentedFieldList, value))
                {
                    // Runs only when the list actually changes, so each new list starts with its
                    // first name selected.
                    SelectedField = _presentedFieldList.First();
                }
            }
        }

        public string SelectedField
        {
            get => _selectedField;
            set => SetProperty(ref _selectedField, value);
        }
        #endregion

        #region Commands
        public System.Windows.Input.ICommand SendCommand => new Prism.Commands.DelegateCommand(async () =>
        {
            if (IsBusy)
            {
                return;   //ignore
            }

            // Maps the shown name back to its field by CurrentName. If no field matches, nothing
            // is sent and the busy flags stay unset.
            LocalizedField field = LocalizedFields?.Find(b => b?.CurrentName == SelectedField);
            if (field == null)
            {
                return;
            }

            IsLoading = IsBusy = true;

            // The server gets the English field name whatever the display language is. Round is
            // null when the user has no registration availability.
            ExperimentUser user = new ExperimentUser
            {
                SelectedField = field.EnglishName,
                Language = AppResources.Culture.TwoLetterISOLanguageName,
                Round = _user.RoundRegistrationAvailability?.Round
            };

            if(_seeds != null)
            {
                // Only samples marked shareable are reported: for seeds A (shareable), B (not) and
                // C (shareable), this sends the samples of A and C.
                user.leftover_samples = _seeds.Where(s => s.CanShare).Select(s => s.Sample).ToList();
            }

            ServerResponse response = await App.ServerDataManager.AddRegistrationAsync(user, true, true);
            if (response.IsSuccessful)
            {
                await DialogService.DisplayAlertAsync(AppResources.SUCCESS_GENERIC_TITLE, AppResources.DATA_SUCCESS, AppResources.OK_TEXT);

                NavigationParameters param = new NavigationParameters
                {
                    { "user", _user },
                };
                // The absolute path replaces the navigation stack with the menu and news page.
                await NavigationService.NavigateAsync("/MenuPage/NavigationPage/NewsPage", param);
            }
            else if(response.Status.IsFromError)
            {
                HandleErrorResponse(response.Status.ErrorStatus);
            }
            else
            {
                HandleHttpResponse(response.Status.HttpStatus);
            }
            IsLoading = IsBusy = false;
        });
        #endregion

        public ChoosingTerrainPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public async override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }

            // The out variable shadows the field, so the field is written through this. A missing
            // or null list keeps the previous value.
            if (parameters.TryGetValue("seeds", out List<SeedExchange> _seeds) && _seeds != null)
            {
                this._seeds = _seeds;
            }

            LocalizedFields = await App.LocalDataManager.GetLocalizedFieldsAsync();
        }
    }
}
