using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmInfoPage : Views.CustomViews.LoadingPage {
        public ConfirmInfoPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage; any other parent chain makes this
        /// throw.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e) {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
