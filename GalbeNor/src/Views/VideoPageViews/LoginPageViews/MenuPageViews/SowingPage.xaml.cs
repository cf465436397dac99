/*
 * Xamarin.Forms page built from compiled XAML whose menu button opens the drawer of the FlyoutPage
 * two levels up.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SowingPage : LoadingPage
    {
        public SowingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parent.Parent must be a FlyoutPage, or the cast throws.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
