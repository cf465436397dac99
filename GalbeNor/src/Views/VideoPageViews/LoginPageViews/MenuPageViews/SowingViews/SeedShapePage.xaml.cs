/*
 * Code-behind for a LoadingPage subclass whose XAML is compiled at build time and loaded in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using GalbeNor.Resources.Translations;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedShapePage : LoadingPage
    {
        public SeedShapePage()
        {
            // Builds the controls declared in XAML; without this call the page has none.
            InitializeComponent();
        }
    }
}
