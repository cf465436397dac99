/*
 * Code-behind of a XAML-compiled tutorial page on LoadingPage; its constructor only loads the
 * page's XAML through InitializeComponent.
 */
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeafColorAnthocyaninTutorialPage : LoadingPage
    {
        public LeafColorAnthocyaninTutorialPage()
        {
            InitializeComponent();
        }
    }
}
