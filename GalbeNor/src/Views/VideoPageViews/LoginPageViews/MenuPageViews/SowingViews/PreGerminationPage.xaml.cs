/*
 * Code-behind for a loading page whose menu button opens the flyout menu of the page two levels
 * above it.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Resources.Translations;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PreGerminationPage : CustomViews.LoadingPage
	{
		public PreGerminationPage ()
		{
            InitializeComponent();
		}

        /// <summary>
        /// Requires the grandparent to be a FlyoutPage; setting IsPresented to true shows its
        /// flyout.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            (this.Parent.Parent as FlyoutPage).IsPresented = true;
        }
    }
}
