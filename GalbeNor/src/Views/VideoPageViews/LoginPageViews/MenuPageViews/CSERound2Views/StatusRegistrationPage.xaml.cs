/*
 * Code-behind for a page whose layout is declared in XAML compiled at build time; it derives from
 * LoadingPage and adds no logic of its own.
 */
using GalbeNor.Resources.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.CSERound2ViewModels;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusRegistrationPage : LoadingPage
    {
        public StatusRegistrationPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before any code uses
            // those named elements.
            InitializeComponent();
        }
    }
}
