/*
 * A tutorial page, built on LoadingPage, whose layout comes from its compiled XAML; its
 * menu-button tap handler opens the flyout menu by setting IsPresented on the page's grandparent,
 * which it expects to be a FlyoutPage.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedHeightTutorialPage : LoadingPage
    {
        //============================
        // constructors
        //============================
        #region --constructors-
        public SeedHeightTutorialPage()
        {
            // Builds the elements declared in the XAML, so it must run before any named element or
            // tap handler is used.
            InitializeComponent();
        }
        #endregion

        //============================
        // event handlers
        //============================
        #region --Event handlers
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as FlyoutPage).IsPresented = true;
        }
        #endregion

    }// end of SeedHeightTutorialPage partial class
}// end of namespace
