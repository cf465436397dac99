/*
 * Code-behind for a XAML page that builds its layout at construction and opens the surrounding
 * flyout menu when the menu button is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodCrossSectionTutorialPage : LoadingPage
    {
        public PodCrossSectionTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage; any other ancestor makes the cast
        /// throw.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
