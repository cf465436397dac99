/*
 * Code-behind for a compiled XAML page derived from LoadingPage; tapping its menu button opens the
 * side menu of the FlyoutPage two levels up its parent chain.
 */
using System;
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloweringStartPage : LoadingPage
    {
        public FloweringStartPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage, or the cast throws.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
