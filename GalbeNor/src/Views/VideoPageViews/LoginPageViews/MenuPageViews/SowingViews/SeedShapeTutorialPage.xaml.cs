/*
 * Builds the page's XAML view and opens the enclosing flyout menu when the menu button is tapped.
 */
using System;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class SeedShapeTutorialPage : Views.CustomViews.LoadingPage
    {
        public SeedShapeTutorialPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The page's grandparent must be a FlyoutPage, or the cast throws.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
