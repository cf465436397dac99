/*
 * Page deriving from LoadingPage whose content comes entirely from its XAML markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedVeiningPage : LoadingPage
    {
        public SeedVeiningPage()
        {
            // Creates the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
