/*
 * Code-behind for a LoadingPage subclass whose XAML is compiled at build time; construction only
 * builds that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodAndSeedMorphologyPage : LoadingPage
    {
        public PodAndSeedMorphologyPage()
        {
            // Creates the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
