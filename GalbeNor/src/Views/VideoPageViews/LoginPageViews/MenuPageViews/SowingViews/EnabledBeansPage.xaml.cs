/*
 * Code-behind for a XAML page built on LoadingPage, whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EnabledBeansPage : Views.CustomViews.LoadingPage
    {
        public EnabledBeansPage()
        {
            // Loads the page's XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
