/*
 * Code-behind for a XAML page whose menu-button tap opens the flyout pane of the enclosing
 * FlyoutPage.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlowerColorPage
    {

        public FlowerColorPage()
        {
            InitializeComponent();
        }

        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            // Expects the FlyoutPage two parent levels up; the cast throws InvalidCastException
            // otherwise.
            var videoPage = (Xamarin.Forms.FlyoutPage)Parent.Parent;
            // Setting IsPresented to true reveals the flyout menu.
            videoPage.IsPresented = true;
        }
    }
}
