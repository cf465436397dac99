/*
 * Menu page view model that reuses FloweringMenuPageViewModel unchanged, passing both services
 * straight to its constructor.
 */
using Prism.Navigation;
using Prism.Services;

namespace GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels
{
    public class UseBeansMenuPageViewModel : FloweringMenuPageViewModel
    {
        public UseBeansMenuPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService)
            : base(navigationService, pageDialogService)
        {
        }
    }
}
