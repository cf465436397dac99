/*
 * Code-behind for a XAML-compiled page that derives from LoadingPage and builds its markup when
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Services;
using Prism.Navigation;

using GalbeNor.ViewModels;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedWidthPage : LoadingPage
    {
        public SeedWidthPage()
        {
            // InitializeComponent creates the controls declared in the page's XAML, so it must run
            // before any of them are accessed.
            InitializeComponent();
        }
    }
}
