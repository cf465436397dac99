/*
 * Page code-behind that builds its XAML layout and opens the surrounding flyout menu on a
 * menu-button tap.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PlantGrowthPage : LoadingPage
    {
        public PlantGrowthPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires the grandparent to be a FlyoutPage, such as a navigation page's flyout host;
        /// otherwise the cast throws InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
