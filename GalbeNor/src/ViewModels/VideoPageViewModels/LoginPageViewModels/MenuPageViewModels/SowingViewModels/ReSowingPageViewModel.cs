using System.Windows.Input;
using GalbeNor.Model;
using GalbeNor.Model.User;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels
{
    /// <summary>
    /// First re-sowing step: how the plots were sown again. The answer is stored on a fresh
    /// SowingData, which goes on to the re-sown plots page with the user.
    /// </summary>
    public class ReSowingPageViewModel : ViewModelBase
    {
        private User _user;

        /// <summary>
        /// "0" sown directly, "1" pre-germinated first, "2" transplanted seedlings; a blank
        /// parameter is ignored.
        /// </summary>
        public ICommand ReSowingCommand => new DelegateCommand<string>(async (operation) =>
        {
            if (IsBusy || string.IsNullOrWhiteSpace(operation))
                return;

            IsBusy = true;

            NavigationParameters parameters = new NavigationParameters
            {
                {"user", _user},
                {
                    "sowingData", new SowingData
                    {
                        ResowingPregermination = operation == "1",
                        ResowingTransplantation = operation == "2"
                    }
                }
            };
            await NavigationService.NavigateAsync("ReSownPlotsPage", parameters);

            IsBusy = false;
        });

        public ReSowingPageViewModel(INavigationService navigationService, IPageDialogService dialogService)
            : base(navigationService, dialogService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            if (parameters.TryGetValue("user", out User user))
            {
                _user = user;
            }
        }
    }
}
