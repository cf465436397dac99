/*
 * Code-behind for a XAML page that derives from LoadingPage and adds no logic beyond loading its
 * compiled markup.
 */
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using GalbeNor.Views.CustomViews;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HypocotylPigmentationPage : LoadingPage
    {
        public HypocotylPigmentationPage()
        {
            // Builds the controls declared in the XAML, so any named elements stay null until this
            // call returns.
            InitializeComponent();
        }
    }
}
