/*
 * Code-behind for a XAML-defined page that inherits LoadingPage and adds no logic of its own.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeafColorAnthocyaninPage : LoadingPage
    {
        public LeafColorAnthocyaninPage()
        {
            // Builds the controls declared in the page's XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
