/*
 * Code-behind for a tutorial page that loads its XAML layout and opens the enclosing flyout menu
 * when its menu button is tapped.
 */
using System;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodLengthTutorialPage : LoadingPage
    {
        public PodLengthTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage, or the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
          => ((FlyoutPage)Parent.Parent).IsPresented = true;
    }
}
