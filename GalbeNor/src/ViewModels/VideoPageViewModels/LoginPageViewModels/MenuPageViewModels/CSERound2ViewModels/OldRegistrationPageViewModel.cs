/*
 * Offers two ways forward from an existing registration. Both commands forward the user and seed
 * list received in Initialize, with "old" set to true. OldRegistrationCommand goes to terrain
 * choice and also sets "recover"; NewRegistrationCommand goes to the registration page without it.
 * Initialize must run before either command, or null values are forwarded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using GalbeNor.Model.Round2;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels
{
    public class OldRegistrationPageViewModel : ViewModelBase
    {
        private User _user;
        /// <summary>
        /// Seed list taken from the "seeds" parameter and passed on as is. It stays null when the
        /// key is missing or holds a value that is not a List&lt;SeedExchange&gt;, because
        /// TryGetValue then returns false.
        /// </summary>
        List<SeedExchange> _seeds;
        public ICommand OldRegistrationCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        // IsBusy makes a second tap return at once while navigation is awaited. It
                        // is reset only after NavigateAsync returns, so repeated taps during a
                        // slow transition start a single navigation.
                        if (IsBusy) { return; }
                        IsBusy = true;
                        NavigationParameters navigationParams = new NavigationParameters
                            { { "user", _user }, { "old", true }, {"recover", true }, {"seeds", _seeds}};
                        await NavigationService.NavigateAsync("ChoosingTerrainPage", navigationParams);
                        IsBusy = false;
                    });
            }
        }
        public ICommand NewRegistrationCommand
        {
            get
            {
                return new DelegateCommand(
                    async () =>
                    {
                        if (IsBusy) { return; }
                        IsBusy = true;
                        NavigationParameters navigationParams = new NavigationParameters
                            { { "user", _user }, { "old", true }, {"seeds", _seeds}};
                        await NavigationService.NavigateAsync("RegistrationPage", navigationParams);
                        IsBusy = false;
                    });
            }
        }
        public OldRegistrationPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }
        public override void Initialize(INavigationParameters parameters)
        {

            base.Initialize(parameters);

            // Without a "user" key, _user stays null and null is forwarded by both commands.
            if (parameters.ContainsKey("user"))
            {
                _user = parameters.GetValue<User>("user");
            }
            if (parameters.TryGetValue("seeds", out List<SeedExchange> seeds))
            {
                _seeds = seeds;
            }
        }
    }
}
