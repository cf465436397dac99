/*
 * A Xamarin.Forms page, built from compiled XAML, whose menu button opens the surrounding flyout
 * menu by setting IsPresented on its grandparent.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedlingEstablishmentPage : LoadingPage
    {
        public SeedlingEstablishmentPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grandparent must be a FlyoutPage, for example when this page sits inside a
        /// NavigationPage, or the cast throws InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)this.Parent.Parent).IsPresented = true;
        }
    }
}
