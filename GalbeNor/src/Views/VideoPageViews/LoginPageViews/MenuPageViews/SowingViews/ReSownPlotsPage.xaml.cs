/*
 * Code-behind for a compiled XAML view; constructing it just builds the markup's layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReSownPlotsPage
    {
        public ReSownPlotsPage()
        {
            // Generated from the XAML; skipping it leaves declared controls uncreated.
            InitializeComponent();
        }
    }
}
