using System;

using Prism.Navigation.Xaml;
using GalbeNor.Resources.Translations;
using Xamarin.Forms;
using GalbeNor.Views.CustomViews;
using FFImageLoading.Forms;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels;
using Prism.Navigation;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews
{
    /// <summary>
    /// Validation page.
    /// </summary>
    public partial class ValidationPage : LoadingPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.ValidationPage"/> class.
        /// </summary>
        public ValidationPage()
        {
            // Builds the XAML tree, including the "abs" layout that the item templates reference
            // to reach TakePhotoCommand and DeletePhotoCommand on the page's binding context
            // rather than on each item.
            InitializeComponent();
        }

        /// <summary>
        /// Raises the menu button tapped event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            (Parent.Parent as FlyoutPage).IsPresented = true;
        }
    }
}
