/*
 * A XAML-compiled tutorial page whose menu button opens the flyout of the FlyoutPage two levels up
 * its parent chain.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedMassTutorialPage : LoadingPage
    {
        public SeedMassTutorialPage() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grandparent must be a FlyoutPage; otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped  (object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
