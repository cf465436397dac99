/*
 * Shows a news page built on a loading page base, whose menu button opens the surrounding flyout
 * menu.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewsPage : Views.CustomViews.LoadingPage
    {
        public NewsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a FlyoutPage; any other parent makes the cast throw.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((FlyoutPage)Parent.Parent).IsPresented = true;
        }
    }
}
