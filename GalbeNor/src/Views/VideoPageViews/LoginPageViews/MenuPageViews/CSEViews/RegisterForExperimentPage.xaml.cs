/*
 * Page that builds its XAML layout and opens the surrounding flyout menu when its menu button is
 * tapped.
 */
using System;
using Xamarin.Forms;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterForExperimentPage : LoadingPage
    {
        public RegisterForExperimentPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage or the cast throws; setting IsPresented to
        /// true slides its flyout pane open.
        /// </summary>
        void MenuButton_Tapped(object sender, System.EventArgs e)
        {
            ((FlyoutPage)this.Parent.Parent).IsPresented = true;
        }
    }
}
