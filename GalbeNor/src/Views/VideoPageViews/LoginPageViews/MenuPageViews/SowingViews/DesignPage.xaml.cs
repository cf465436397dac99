/*
 * Code-behind for a page whose layout comes from compiled XAML and whose base class is
 * LoadingPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DesignPage : CustomViews.LoadingPage
    {
        public DesignPage()
        {
            // Builds the controls declared in this page's XAML markup; the constructor does
            // nothing else.
            InitializeComponent();
        }
    }
}
