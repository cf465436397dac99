/*
 * A tutorial page whose menu button opens the side menu of the flyout page two levels above it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedCoatSecondaryColorTutorialPage : Views.CustomViews.LoadingPage
    {
        public SeedCoatSecondaryColorTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting IsPresented opens the flyout pane. The page's grandparent must be a FlyoutPage,
        /// or the cast throws InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, System.EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
