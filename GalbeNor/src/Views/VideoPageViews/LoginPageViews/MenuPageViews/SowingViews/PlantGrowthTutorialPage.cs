/*
 * Compiled XAML page whose menu tap handler opens the flyout menu of the FlyoutPage that hosts it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlantGrowthTutorialPage
    {
        public PlantGrowthTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects this page's grandparent to be a FlyoutPage; if it is another type the cast
        /// throws, and a missing parent throws too.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }

    }
}
