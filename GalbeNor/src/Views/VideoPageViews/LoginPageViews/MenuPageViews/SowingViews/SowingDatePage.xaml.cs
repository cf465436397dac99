/*
 * Code-behind for a compiled XAML page that extends LoadingPage and only loads its markup.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SowingDatePage : LoadingPage
    {
        public SowingDatePage()
        {
            // Builds the controls declared in the paired XAML, so named elements stay null before
            // this call.
            InitializeComponent();
        }
    }
}
