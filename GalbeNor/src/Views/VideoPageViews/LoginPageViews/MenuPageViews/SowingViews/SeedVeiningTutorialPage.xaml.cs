/*
 * A tutorial page built on LoadingPage whose menu tap opens the flyout of the enclosing
 * master-detail page.
 */
using GalbeNor;
using Xamarin.Essentials;
using Xamarin.Forms;
using GalbeNor.CustomControls;
using System;
using GalbeNor.Views.CustomViews;


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	public partial class SeedVeiningTutorialPage : global::GalbeNor.Views.CustomViews.LoadingPage
	{
		public SeedVeiningTutorialPage()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Requires the grandparent to be a MasterDetailPage, or the cast throws; setting
		/// IsPresented shows its master pane.
		/// </summary>
		void MenuButton_Tapped(System.Object sender, System.EventArgs e)
		{
			((MasterDetailPage)this.Parent.Parent).IsPresented = true;
		}
	}
}
