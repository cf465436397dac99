/*
 * A XAML page, compiled at build time, that inherits LoadingPage and builds its layout from
 * markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodCrossSectionPage : LoadingPage
    {
        public PodCrossSectionPage()
        {
            // Loads the compiled XAML layout, so any named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
