/*
 * Code-behind for a XAML-compiled page deriving from LoadingPage; its only own work is loading the
 * markup layout.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergencePage : LoadingPage
    {
        public EmergencePage()
        {
            // Builds the elements declared in the page's XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }
    }
}
