/*
 * Declares a page built from compiled XAML that extends the loading page, and builds its
 * markup-defined controls when constructed.
 */
using GalbeNor.CustomControls;
using GalbeNor.Enumerations;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecondLayoutChoosingPage : Views.CustomViews.LoadingPage
    {
        public SecondLayoutChoosingPage()
        {
            // Creates the elements declared in this page's XAML.
            InitializeComponent();
        }
    }
}
