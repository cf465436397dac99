/*
 * Code-behind for a LoadingPage that builds its XAML layout and opens the side menu when the menu
 * button is tapped.
 */
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class SeedCoatGroundColorTutorialPage : LoadingPage
    {
        public SeedCoatGroundColorTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires the page's grandparent to be a MasterDetailPage, or the cast throws; setting
        /// IsPresented shows its master pane.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
