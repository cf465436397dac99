/*
 * A page built on LoadingPage that loads its XAML layout and opens the app's flyout menu when its
 * menu button is tapped.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    public partial class WebViewPage : LoadingPage
    {
        public WebViewPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage, since setting IsPresented on it
        /// slides the flyout open.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as FlyoutPage).IsPresented = true;
        }
    }
}
