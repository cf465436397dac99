/*
 * Builds the page from its XAML and opens the enclosing flyout menu when the menu button is
 * tapped.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    public partial class RegistrationCSE2Page : LoadingPage
    {
        public RegistrationCSE2Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes the grandparent is a FlyoutPage; otherwise the cast throws. Setting IsPresented
        /// slides its menu open.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
