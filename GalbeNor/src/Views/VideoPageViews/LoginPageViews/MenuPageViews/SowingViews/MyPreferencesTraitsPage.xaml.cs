/*
 * Code-behind for a XAML-defined page built on LoadingPage, with its markup compiled at build
 * time.
 */
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPreferencesTraitsPage : LoadingPage
    {
        public MyPreferencesTraitsPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
