/*
 * Code-behind for a loading page whose menu button tap opens the enclosing flyout menu.
 */
using System;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
	public partial class ContactUsPage : GalbeNor.Views.CustomViews.LoadingPage
	{

		public ContactUsPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The page's grandparent must be a FlyoutPage, or the cast throws when tapped.
		/// </summary>
		void MenuButton_Tapped(object sender, System.EventArgs e)
		{
			((FlyoutPage)Parent.Parent).IsPresented = true;
		}
	}
}
