/*
 * Builds this page from its compiled XAML and opens the side menu of the enclosing master-detail
 * page when the menu button is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodWidthTutorialPage : CustomViews.LoadingPage
    {
        public PodWidthTutorialPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The grandparent must be a MasterDetailPage, or the cast throws.
        /// </summary>
        private void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((Xamarin.Forms.MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
