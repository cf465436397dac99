/*
 * Builds its compiled XAML, and when the menu button is tapped, opens the side menu of the flyout
 * page two levels above it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;
using GalbeNor.CustomControls;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CSEPage : LoadingPage
    {
        public CSEPage()
        {
            InitializeComponent();

        }

        private void MenuButton_Tapped(object sender, System.EventArgs e)
        {
            // Expects the grandparent to be a FlyoutPage; any other parent makes this cast throw
            // InvalidCastException.
            var flyout = (FlyoutPage)this.Parent.Parent;
            flyout.IsPresented = true;
        }
    }
}
