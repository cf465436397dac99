/*
 * A XAML-defined page whose menu button tap opens the side menu of the master-detail page two
 * levels above it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PodWallFibreTutorialPage : CustomViews.LoadingPage
    {
        public PodWallFibreTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grandparent must be a MasterDetailPage, or the cast throws InvalidCastException;
        /// setting IsPresented to true shows its master pane.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
