/*
 * Loads its XAML-compiled layout on construction, and its menu button slides open the side menu of
 * the flyout page two levels above it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedCoatPatternTutorialPage : CustomViews.LoadingPage
    {
        public SeedCoatPatternTutorialPage()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Requires the page's grandparent to be a FlyoutPage; otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
