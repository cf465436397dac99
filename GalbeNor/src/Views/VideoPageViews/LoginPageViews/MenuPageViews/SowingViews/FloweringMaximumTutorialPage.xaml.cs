/*
 * A page whose menu button opens the flyout menu of the page that holds it; its layout comes from
 * compiled XAML.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using P42.Utils;
using GalbeNor.Resources;
using Forms9Patch;
using GalbeNor.CustomControls;
using GalbeNor.Views.VideoPageViews.LoginPageViews;
using GalbeNor.Views.VideoPageViews;
using GalbeNor.Views.CustomViews;
using Octane.Xamarin.Forms.VideoPlayer;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FloweringMaximumTutorialPage : LoadingPage
	{
        public FloweringMaximumTutorialPage()
		{
			InitializeComponent();
		}

        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            // Assumes the grandparent is a FlyoutPage; a different parent chain makes this cast
            // throw.
            var flyoutPage = (FlyoutPage)Parent.Parent;
            // Setting IsPresented to true shows the flyout pane.
            flyoutPage.IsPresented = true;
        }

    }
}
