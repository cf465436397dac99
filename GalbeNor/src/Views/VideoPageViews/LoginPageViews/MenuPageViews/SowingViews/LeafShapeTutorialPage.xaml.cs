/*
 * Tutorial page built from its XAML markup that opens the surrounding side menu when its menu
 * button is tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeafShapeTutorialPage : LoadingPage
    {
        public LeafShapeTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting IsPresented shows the menu; the page's grandparent must be a MasterDetailPage,
        /// or the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
