/*
 * Code-behind for a page that loads its XAML layout and, when the menu button is tapped, slides
 * out the flyout menu two levels up.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodFormationStartPage : CustomViews.LoadingPage
    {
        public PodFormationStartPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's parent must itself be held by a FlyoutPage, or this cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
