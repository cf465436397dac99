/*
 * Tutorial page that loads its XAML layout and opens the surrounding flyout menu on a menu tap.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PodNumberTutorialPage : LoadingPage
	{
		public PodNumberTutorialPage()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage; otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
