/*
 * Code-behind for a Xamarin.Forms page that extends CustomViews.LoadingPage, with its XAML
 * compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodRipeningMenuPage : CustomViews.LoadingPage
    {
        public PodRipeningMenuPage()
        {
            // Builds the controls declared in this page's XAML; named elements are null until it
            // runs.
            InitializeComponent();
        }
    }
}
