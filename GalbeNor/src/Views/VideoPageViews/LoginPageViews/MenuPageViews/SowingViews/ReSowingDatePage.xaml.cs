/*
 * Code-behind for a XAML page derived from LoadingPage, whose markup is compiled at build time and
 * loaded when constructed.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReSowingDatePage : LoadingPage
    {
        public ReSowingDatePage()
        {
            // Builds the controls declared in the XAML; any named elements stay null until this
            // call runs.
            InitializeComponent();
        }
    }
}
