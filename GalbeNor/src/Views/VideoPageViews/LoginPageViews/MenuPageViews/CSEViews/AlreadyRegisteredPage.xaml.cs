/*
 * A LoadingPage that builds its XAML layout and opens the enclosing flyout menu when the menu
 * button is tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlreadyRegisteredPage : GalbeNor.Views.CustomViews.LoadingPage
    {
        public AlreadyRegisteredPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes the grandparent is a FlyoutPage; setting IsPresented shows its flyout, and a
        /// different grandparent makes the cast throw InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
