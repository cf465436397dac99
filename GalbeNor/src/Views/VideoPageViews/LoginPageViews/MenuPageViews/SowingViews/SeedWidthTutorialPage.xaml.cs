/*
 * Code-behind for a LoadingPage subclass that builds its XAML layout and reveals the master menu
 * when the menu button is tapped.
 */
using GalbeNor.Views.CustomViews;
using System;

using Forms9Patch;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using GalbeNor.Interfaces;
using GalbeNor.CustomControls;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedWidthTutorialPage : LoadingPage
    {

        public SeedWidthTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes the page's grandparent is a MasterDetailPage, so the cast throws otherwise;
        /// setting IsPresented shows its master pane.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((Xamarin.Forms.MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
