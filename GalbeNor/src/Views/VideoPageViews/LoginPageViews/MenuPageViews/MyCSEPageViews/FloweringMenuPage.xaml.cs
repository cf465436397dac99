/*
 * Code-behind for a XAML page compiled at build time that adds nothing beyond LoadingPage.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloweringMenuPage :LoadingPage
    {
        public FloweringMenuPage()
        {
            // Builds the elements declared in this page's XAML.
            InitializeComponent();
        }
    }
}
