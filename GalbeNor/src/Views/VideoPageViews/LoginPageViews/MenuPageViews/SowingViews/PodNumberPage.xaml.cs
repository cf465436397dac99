/*
 * Code-behind for a build-compiled XAML page derived from LoadingPage, whose constructor only
 * loads its markup.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodNumberPage : LoadingPage
    {
        public PodNumberPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page would be
            // empty.
            InitializeComponent();
        }
    }
}
