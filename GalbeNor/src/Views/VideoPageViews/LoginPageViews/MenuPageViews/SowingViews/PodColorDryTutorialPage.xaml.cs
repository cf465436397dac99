/*
 * A tutorial page that loads its layout from XAML and opens the side menu of its containing
 * master-detail page when the menu button is tapped.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using P42.Utils;
using System;

using Xamarin.Forms.Xaml;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
using FFImageLoading.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PodColorDryTutorialPage : LoadingPage
    {
        public PodColorDryTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting IsPresented slides the menu out, and the cast needs this page's grandparent to
        /// be a MasterDetailPage.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
