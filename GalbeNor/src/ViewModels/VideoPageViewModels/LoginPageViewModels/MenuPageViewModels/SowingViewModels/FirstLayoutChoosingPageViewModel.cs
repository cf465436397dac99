/*
 * Lets the user pick one of three plot layouts and routes to the next setup page for that choice.
 * The three boolean properties act as a radio group over SelectedState. Each reads true only for
 * its own value, and setting SelectedState raises all three so the others clear.
 * ChangeStateCommand sets the same state from a string, and NextPageCommand picks the target page
 * from SelectedState and the user's MultiRound flag.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using GalbeNor.Enumerations;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    public class FirstLayoutChoosingPageViewModel : ViewModelBase
    {
        public FirstLayoutChoosingPageViewModel(INavigationService navigationService, IPageDialogService dialogService): base(navigationService, dialogService)
        {
        }

        private User _user;
        private PlotLayout? _selectedState;

        /// <summary>
        /// Null until the user picks a layout; while it is null, NextPageCommand does nothing.
        /// </summary>
        public PlotLayout? SelectedState
        {
            get => _selectedState;
            set
            {
                SetProperty(ref _selectedState, value);
                RaisePropertyChanged(nameof(IsSixPlot));
                RaisePropertyChanged(nameof(IsTwelvePlot));
                RaisePropertyChanged(nameof(IsAlreadyMade));
            }
        }

        public bool IsSixPlot
        {
            get => SelectedState == PlotLayout.SixPlot;
            // Setting true selects six plots. Setting false changes nothing and only re-raises the
            // property, so the view re-reads the still-selected value instead of showing no
            // choice.
            set
            {
                if (value)
                    SelectedState = PlotLayout.SixPlot;
                else
                    RaisePropertyChanged(nameof(IsSixPlot));
            }
        }

        public bool IsTwelvePlot
        {
            // This option stands for PlotLayout.Free.
            get => SelectedState == PlotLayout.Free;
            set
            {
                if (value)
                    SelectedState = PlotLayout.Free;
                else
                    RaisePropertyChanged(nameof(IsTwelvePlot));
            }
        }

        public bool IsAlreadyMade
        {
            get => SelectedState == PlotLayout.AlreadyMade;
            set
            {
                if (value)
                    SelectedState = PlotLayout.AlreadyMade;
                else
                    RaisePropertyChanged(nameof(IsAlreadyMade));
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // The user is read only when the key exists; without it _user stays null.
            if (parameters.ContainsKey("user"))
                _user = parameters.GetValue<User>("user");
        }

        public ICommand TutorialCommand => new DelegateCommand(async () =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            await Launcher.OpenAsync(WEBSITE_PATH + CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);

            IsBusy = false;
        });

        public ICommand NextPageCommand => new DelegateCommand(() =>
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The navigation calls are not awaited, so IsBusy is cleared as soon as each
            // navigation starts.
            if (SelectedState != null)
            {
                NavigationParameters parameters = new NavigationParameters
                    {{"user", _user}};
                switch (SelectedState)
                {
                    // Six plots and Free both go to OnePlotPerVarietyPage with a new SowingLayout
                    // holding the chosen layout.
                    case PlotLayout.SixPlot:
                    case PlotLayout.Free:
                        parameters.Add("layout",
                            new SowingLayout {Layout = SelectedState.Value});
                        NavigationService.NavigateAsync("OnePlotPerVarietyPage", parameters);
                        break;
                    // AlreadyMade, or any value other than the two above, lands here. A user who
                    // is not multi-round goes to SecondLayoutChoosingPage with no layout
                    // parameter. A multi-round user goes straight to TwoPlotsPerVarietyPage with a
                    // layout carrying the selected value.
                    default:
                        if (!_user.MultiRound)
                            NavigationService.NavigateAsync("SecondLayoutChoosingPage", parameters);
                        else
                        {
                            parameters.Add("layout",
                                new SowingLayout {Layout = SelectedState.Value});
                            NavigationService.NavigateAsync("TwoPlotsPerVarietyPage", parameters);
                        }

                        break;
                }
            }

            IsBusy = false;
        });

        /// <summary>
        /// Maps "Six", "Twelve" and "Already" to the three layouts; any other string, including
        /// null, leaves the selection unchanged.
        /// </summary>
        public ICommand ChangeStateCommand => new DelegateCommand<string>(state =>
        {
            switch (state)
            {
                case "Six":
                    SelectedState = PlotLayout.SixPlot;
                    break;
                case "Twelve":
                    SelectedState = PlotLayout.Free;
                    break;
                case "Already":
                    SelectedState = PlotLayout.AlreadyMade;
                    break;
            }
        });

        private static readonly string WEBSITE_PATH =
            "https://tutorials.example/prod/sowing/layout/tutorial/";
    }
}
