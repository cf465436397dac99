/*
 * Code-behind for a XAML page compiled at build time, deriving from LoadingPage and adding no
 * logic beyond loading its markup.
 */
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodColorDryPage : LoadingPage
    {
        public PodColorDryPage()
        {
            // Builds the controls declared in the XAML, so the page shows nothing without this
            // call.
            InitializeComponent();
        }
    }
}
