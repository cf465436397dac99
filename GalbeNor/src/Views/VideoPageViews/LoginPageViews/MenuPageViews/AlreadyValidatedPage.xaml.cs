/*
 * Builds a LoadingPage from compiled XAML; its only behaviour is a tap handler that opens the side
 * menu of the enclosing master-detail page.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlreadyValidatedPage : LoadingPage
    {
        public AlreadyValidatedPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This requires the page's grandparent to be a MasterDetailPage, because otherwise the
        /// `as` cast gives null and setting IsPresented throws.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            (Parent.Parent as MasterDetailPage).IsPresented = true;
        }
    }
}
