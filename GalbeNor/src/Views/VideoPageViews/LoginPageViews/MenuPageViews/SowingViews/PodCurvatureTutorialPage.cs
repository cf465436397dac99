/*
 * Page loaded from compiled XAML whose menu button slides open the enclosing flyout menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodCurvatureTutorialPage : LoadingPage
    {
        public PodCurvatureTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the menu on the page two parents up, which must be a FlyoutPage, or the cast
        /// throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
