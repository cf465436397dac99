/*
 * A loading-capable page whose menu button opens the side menu by setting IsPresented on its
 * grandparent; this requires the page's parent to sit directly inside a FlyoutPage, otherwise the
 * cast fails when tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class SeedLengthTutorialPage : CustomViews.LoadingPage
    {
        // =====================================================================================================================
        #region Constructors

        public SeedLengthTutorialPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }

        #endregion
        // =====================================================================================================================

        #region EventHandlers

        void MenuButton_Tapped(System.Object sender, System.EventArgs e) => ((FlyoutPage)Parent.Parent).IsPresented = true;
        #endregion
    }
}
