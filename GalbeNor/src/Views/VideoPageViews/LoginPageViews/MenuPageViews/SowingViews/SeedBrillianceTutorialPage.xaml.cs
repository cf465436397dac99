/*
 * A tutorial page, built on LoadingPage, whose only code-behind behaviour is opening the
 * surrounding flyout menu when its menu button is tapped.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using GalbeNor.ViewModels;
using GalbeNor.Interfaces;
using System.Net.Http;
using GalbeNor.CustomControls;
using P42.Utils;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedBrillianceTutorialPage : LoadingPage
    {
        public SeedBrillianceTutorialPage()
        {
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage, such as when it sits inside a
        /// navigation page in the flyout's detail; setting IsPresented reveals the flyout pane.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
        #endregion
    }
}
