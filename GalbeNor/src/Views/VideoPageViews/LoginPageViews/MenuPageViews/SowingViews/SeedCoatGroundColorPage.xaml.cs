/*
 * Code-behind for a XAML page, compiled at build time, that extends LoadingPage and only loads its
 * markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedCoatGroundColorPage : LoadingPage
    {
        public SeedCoatGroundColorPage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty and
            // named elements stay null.
            InitializeComponent();
        }
    }
}
