/*
 * Code-behind for a XAML page that derives from the custom LoadingPage base and compiles its
 * markup at build time.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : LoadingPage
    {
        public RegistrationPage()
        {
            // Builds the controls declared in the page's XAML, so named elements stay null until
            // this call returns.
            InitializeComponent();
        }
    }
}
