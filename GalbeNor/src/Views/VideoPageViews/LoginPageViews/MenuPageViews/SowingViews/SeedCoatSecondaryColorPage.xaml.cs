/*
 * Code-behind for a XAML-compiled page derived from LoadingPage; its constructor only loads the
 * page's declared layout.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedCoatSecondaryColorPage : LoadingPage
    {
        public SeedCoatSecondaryColorPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs, so
            // later constructor code belongs after it.
            InitializeComponent();
        }
    }
}
