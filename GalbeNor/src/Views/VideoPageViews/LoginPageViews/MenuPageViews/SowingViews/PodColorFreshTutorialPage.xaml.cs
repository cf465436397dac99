/*
 * Page code-behind that builds its XAML layout when constructed and opens the enclosing flyout
 * menu when its menu button is tapped.
 */
using GalbeNor;
using GalbeNor.CustomControls;
using GalbeNor.Views;
using GalbeNor.Views.CustomViews;

using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodColorFreshTutorialPage : LoadingPage
    {
        public PodColorFreshTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage; any other type makes the cast throw, and a
        /// missing parent throws a null reference error.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
            => ((FlyoutPage)Parent.Parent).IsPresented = true;
    }
}
