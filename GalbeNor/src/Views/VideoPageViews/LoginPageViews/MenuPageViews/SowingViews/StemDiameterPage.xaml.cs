/*
 * Code-behind for a XAML page derived from LoadingPage; its constructor only builds the page's
 * compiled markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StemDiameterPage : LoadingPage
    {
        public StemDiameterPage()
        {
            // Builds the controls declared in XAML; named elements stay null before this call.
            InitializeComponent();
        }
    }
}
