/*
 * Builds a page from its compiled XAML whose menu button opens the side menu of the flyout page
 * that holds it.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodFormationMaximumTutorialPage : Views.CustomViews.LoadingPage
    {
        public PodFormationMaximumTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage, or the cast throws; setting IsPresented
        /// shows its menu.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)this.Parent.Parent).IsPresented = true;
        }
    }
}
