/*
 * Page built on LoadingPage whose menu tap opens the side menu of the FlyoutPage that holds it.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class DeterminacyPage : LoadingPage
    {
        public DeterminacyPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent element must be a FlyoutPage, or the cast throws.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)(this.Parent.Parent)).IsPresented = true;
        }
    }
}
