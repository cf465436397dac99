/*
 * Page whose menu tap opens the flyout menu of the FlyoutPage found two levels up its parent
 * chain.
 */
using GalbeNor.Views.CustomViews;
using System;
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class FloweringMaximumPage : LoadingPage
    {
        public FloweringMaximumPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the grandparent is not a FlyoutPage, the cast gives null and setting IsPresented
        /// throws.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as Xamarin.Forms.FlyoutPage).IsPresented = true;
        }
    }
}
