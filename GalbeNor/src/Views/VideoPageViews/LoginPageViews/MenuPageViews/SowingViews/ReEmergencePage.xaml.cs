/*
 * Code-behind for a XAML page, built on LoadingPage, whose menu button opens the menu of the
 * flyout page that holds it.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReEmergencePage : LoadingPage
    {
        public ReEmergencePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage; if it is not, the cast throws an
        /// InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
            => ((FlyoutPage)this.Parent.Parent).IsPresented = true;
    }
}
