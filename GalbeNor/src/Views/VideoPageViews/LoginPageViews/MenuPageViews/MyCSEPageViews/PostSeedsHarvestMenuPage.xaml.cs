/*
 * Code-behind for a compiled XAML page that inherits LoadingPage and adds no logic beyond building
 * its layout.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostSeedsHarvestMenuPage : LoadingPage
    {
        public PostSeedsHarvestMenuPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
