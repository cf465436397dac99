/*
 * Loads the tutorial page's XAML layout and opens the surrounding master-detail menu when its menu
 * button is tapped.
 */
using System;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BaseTutorialPage : CustomViews.LoadingPage
	{
		public BaseTutorialPage()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Requires the page's grandparent to be a MasterDetailPage, whose master pane opens when
        /// IsPresented is set; any other grandparent makes the cast throw.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ( ( (Xamarin.Forms.MasterDetailPage)( Parent.Parent ) )).IsPresented = true;
        }
    }
}
