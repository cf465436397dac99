/*
 * Builds the page's XAML layout, and a menu tap opens the flyout of the master-detail page two
 * levels up.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    public partial class PhotosPage : LoadingPage
    {
        public PhotosPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Precondition: the grandparent must be a MasterDetailPage, otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped(Object sender, EventArgs e)
        {
            ((MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
