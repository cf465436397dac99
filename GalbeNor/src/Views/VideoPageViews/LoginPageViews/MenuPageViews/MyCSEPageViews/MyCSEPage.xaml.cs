/*
 * Code-behind for a compiled XAML loading page that opens the menu flyout when its menu button is
 * tapped.
 */
using System;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels;
using GalbeNor.Views.CustomViews;
using Prism;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.DryIoc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyCSEPage : LoadingPage
    {
        public MyCSEPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page's grandparent must be a MasterDetailPage, whose IsPresented shows the master
        /// pane; any other grandparent type makes the cast throw.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            (((MasterDetailPage)Parent.Parent)).IsPresented = true;
        }
    }
}
