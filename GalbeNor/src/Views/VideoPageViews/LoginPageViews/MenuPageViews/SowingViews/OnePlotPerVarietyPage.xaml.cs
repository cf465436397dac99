/*
 * Code-behind for a Xamarin.Forms page built on LoadingPage, with its layout taken from compiled
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnePlotPerVarietyPage : CustomViews.LoadingPage
    {
        public OnePlotPerVarietyPage()
        {
            // Builds the XAML-declared elements, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
