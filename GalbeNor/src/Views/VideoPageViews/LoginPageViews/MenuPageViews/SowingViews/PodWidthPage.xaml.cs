/*
 * Code-behind for a XAML page that is compiled at build time and derives from LoadingPage.
 */
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodWidthPage : CustomViews.LoadingPage
    {
        public PodWidthPage()
        {
            // Builds the XAML-declared elements, so named elements are null until this call
            // returns.
            InitializeComponent();
        }
    }
}
