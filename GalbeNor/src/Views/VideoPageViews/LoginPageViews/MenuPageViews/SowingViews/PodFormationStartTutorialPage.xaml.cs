/*
 * Tutorial page built from XAML on a loading-page base, whose menu button opens the surrounding
 * flyout menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	public partial class PodFormationStartTutorialPage : Views.CustomViews.LoadingPage
	{
		public PodFormationStartTutorialPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Climbs two parents to reach the FlyoutPage, then sets IsPresented to show its menu.
		/// </summary>
		void MenuButton_Tapped(object sender, EventArgs e) =>
			(Parent.Parent as FlyoutPage).IsPresented = true;
	}
}
