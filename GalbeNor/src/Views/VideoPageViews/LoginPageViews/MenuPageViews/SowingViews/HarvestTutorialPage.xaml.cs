/*
 * Page code-behind that loads its compiled XAML and, when the menu button is tapped, opens the
 * flyout of the enclosing FlyoutPage.
 */
using GalbeNor.Views.CustomViews;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HarvestTutorialPage : LoadingPage
    {
        public HarvestTutorialPage()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage or the cast throws; setting IsPresented
        /// shows its flyout pane.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)this.Parent.Parent).IsPresented = true;
        }

    }
}
