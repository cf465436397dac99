/*
 * Code-behind for a XAML page, compiled at build time, that adds nothing beyond its base
 * LoadingPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransplantationPage : CustomViews.LoadingPage
    {
        public TransplantationPage()
        {
            // Builds the controls declared in the XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
