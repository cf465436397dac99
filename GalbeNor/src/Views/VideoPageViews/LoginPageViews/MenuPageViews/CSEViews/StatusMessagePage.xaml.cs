/*
 * Code-behind for a loading-style page whose menu button slides open the flyout menu of the page
 * two levels above it.
 */
using System;
using GalbeNor.Resources.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusMessagePage : CustomViews.LoadingPage {
        
        public StatusMessagePage() {
            InitializeComponent();
        }

        private void MenuButton_Tapped(object sender, EventArgs e) {
            // Requires the grandparent to be a FlyoutPage; any other parent chain makes this cast
            // throw.
            var mainPage = (FlyoutPage)Parent.Parent;
            mainPage.IsPresented = true;
        }
        
    }
}
