/*
 * Code-behind for a build-time-compiled XAML page that inherits its behaviour from LoadingPage.
 */
using GalbeNor.Views.CustomViews;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodWallFibrePage : LoadingPage
    {
        public PodWallFibrePage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
