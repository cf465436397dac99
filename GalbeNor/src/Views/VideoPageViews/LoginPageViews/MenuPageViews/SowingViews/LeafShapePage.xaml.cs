/*
 * Code-behind for a XAML-compiled loading page whose menu button opens the flyout pane of its
 * host.
 */
using System;
using GalbeNor.Resources.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeafShapePage : Views.CustomViews.LoadingPage
    {
        public LeafShapePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parent's parent must be a FlyoutPage; setting its IsPresented to true shows the
        /// flyout pane.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as FlyoutPage).IsPresented = true;
        }


    }
}
