/*
 * A tutorial page built from compiled XAML, whose menu button opens the surrounding flyout menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using GalbeNor.CustomControls;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloweringStartTutorialPage : LoadingPage
    {
		#region Constructors
        public FloweringStartTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This requires the page's grandparent to be a FlyoutPage, for example a page wrapped in a
        /// navigation container inside the flyout; otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e) 
		{
			((FlyoutPage)this.Parent.Parent).IsPresented = true;
		}
		#endregion
	}
}
