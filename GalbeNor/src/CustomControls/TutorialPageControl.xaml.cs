/*
 * Tapping the menu button climbs the view's parent chain to the nearest MasterDetailPage and opens
 * its flyout pane.
 */
using System;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TutorialPageControl : ContentView
    {
        public TutorialPageControl()
        {
            InitializeComponent();
        }

        void MenuButton_Tapped(object sender, EventArgs e)
        {
            var parent = this.Parent;

            // Climbs one parent at a time; the cast below holds because MasterDetailPage derives
            // from FlyoutPage.
            while (!(parent is MasterDetailPage))
                parent = parent.Parent;

            ((FlyoutPage)parent).IsPresented = true;
        }
    }
}
