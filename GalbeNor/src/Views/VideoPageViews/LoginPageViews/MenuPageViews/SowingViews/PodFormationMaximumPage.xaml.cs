/*
 * Code-behind for a loading page whose menu button opens the flyout menu of the page that hosts
 * it.
 */
using Xamarin.Forms;
using System;
using GalbeNor.ViewModels;
using GalbeNor.Resources;
using P42.Utils;
using Prism.Services;
using GalbeNor.Resources.Translations;
using FFImageLoading.Transformations;
using GalbeNor.Views.CustomViews;
using Prism.Common;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PodFormationMaximumPage : LoadingPage
    {
        public PodFormationMaximumPage()
        {
            InitializeComponent();
        }

        void MenuButton_Tapped(object sender, System.EventArgs e)
        {
            // Requires this page to sit exactly two levels below a FlyoutPage; any other
            // grandparent makes the cast yield null.
            var mp = Parent.Parent as FlyoutPage;
            mp.IsPresented = true;
        }
    }
}
