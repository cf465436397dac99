/*
 * Shows a tutorial page laid out by its compiled XAML, whose menu button slides open the flyout
 * menu of the FlyoutPage two levels above it.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.CustomControls;
using GalbeNor.Helpers;
using GalbeNor.ViewModels;
using GalbeNor.Views.CustomViews;
using P42.Utils;


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedNumberTutorialPage : LoadingPage
    {
		public SeedNumberTutorialPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The grandparent must be a FlyoutPage, or the cast throws InvalidCastException.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e) => ((FlyoutPage)base.Parent.Parent).IsPresented = true;
    }
}
