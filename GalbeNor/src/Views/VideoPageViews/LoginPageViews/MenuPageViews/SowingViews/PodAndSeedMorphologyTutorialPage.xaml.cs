/*
 * Code-behind for a tutorial page that loads its compiled XAML layout and opens the surrounding
 * flyout menu when its menu button is tapped.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodAndSeedMorphologyTutorialPage
    {
        public PodAndSeedMorphologyTutorialPage() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects the grandparent to be a FlyoutPage; setting IsPresented slides its flyout menu
        /// into view.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
