/*
 * Lists every bean sample the server reports as available, lets the user switch each one on or
 * off, and sends the enabled ones before moving to DesignPage. Initialize stores the user and
 * wraps each BeanSample in a BeanSampleWrapper that starts enabled. SendDataCommand filters the
 * wrappers by Enabled and unwraps them. Server failures go to HandleErrorResponse or
 * HandleHttpResponse, depending on whether the status came from an error.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using GalbeNor.Manager.Server;
using GalbeNor.Model;
using GalbeNor.Model.User;
using GalbeNor.Resources.Translations;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class EnabledBeansViewModel : ViewModelBase
    {
        public EnabledBeansViewModel(INavigationService navigationService, IPageDialogService dialogService) : base(
            navigationService, dialogService)
        {
            // Created once in the constructor, unlike the expression-bodied commands, which build
            // a new instance each time they are read.
            SendDataCommand = new DelegateCommand(async () =>
            {
                // With no list loaded there is nothing to send.
                if (AvailableSamples == null)
                    return;
                IsLoading = true;
                // Only enabled wrappers are sent, in list order; if every bean is switched off, an
                // empty list is still sent.
                ServerResponse response =
                    await App.ServerDataManager.SetEnabledBeansAsync(AvailableSamples.Where(b => b.Enabled)
                        .Select(b => b.BeanSample)
                        .ToList());
                if (response.IsSuccessful)
                {
                    // The user is forwarded because DesignPage reads the "user" parameter and
                    // later refreshes and passes it on.
                    await NavigationService.NavigateAsync("DesignPage", ("user", _user));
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
            });
        }

        private User _user;
        private List<BeanSampleWrapper> _availableSamples;

        public List<BeanSampleWrapper> AvailableSamples
        {
            get => _availableSamples;
            set => SetProperty(ref _availableSamples, value);
        }

        /// <summary>
        /// Navigates to the page name given as the command parameter, carrying the user; IsBusy
        /// blocks repeated taps until the navigation completes.
        /// </summary>
        public DelegateCommand<string> NavigationCommand
        {
            get => new DelegateCommand<string>(async (string page) =>
            {
                if (IsBusy)
                    return;
                IsBusy = true;
                await NavigationService.NavigateAsync(page, ("user", _user));
                IsBusy = false;
            });
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.TryGetValue("user", out User user))
                _user = user;

            IsLoading = true;
            ServerResponse<List<BeanSample>> response = await App.ServerDataManager.GetAllAvailableBeansAsync();
            if (response.IsSuccessful)
            {
                // Every available bean starts enabled, so sending without changes submits the full
                // list.
                AvailableSamples = response.Result.Select(b => new BeanSampleWrapper(b)).ToList();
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

        public DelegateCommand SendDataCommand { get; }

        /// <summary>
        /// Bindable wrapper that pairs a BeanSample with an on/off flag and a display text for that
        /// flag.
        /// </summary>
        public class BeanSampleWrapper : BindableBase
        {
            private BeanSample _beanSample;
            private bool _enabled;

            public BeanSample BeanSample
            {
                get => _beanSample;
                set => SetProperty(ref _beanSample, value);
            }

            public bool Enabled
            {
                get => _enabled;
                set
                {
                    // EnabledText depends on Enabled, so its change is raised by hand for the
                    // bound label to refresh.
                    SetProperty(ref _enabled, value);
                    RaisePropertyChanged(nameof(EnabledText));
                }
            }

            public string EnabledText
            {
                get
                {
                    if (Enabled)
                        return AppResources.MULTIROUND_BEANSSELECT_YES;
                    return AppResources.MULTIROUND_BEANSSELECT_NO;
                }
            }

            public DelegateCommand ToggleEnabled { get; }

            public BeanSampleWrapper(BeanSample sample)
            {
                BeanSample = sample;
                Enabled = true;
                // Toggling flips Enabled, which also refreshes EnabledText through the setter.
                ToggleEnabled = new DelegateCommand(() => { Enabled = !Enabled; });
            }
        }
    }
}
