/*
 * Page built from compiled XAML on a LoadingPage base, whose menu button tap opens the side pane
 * of the enclosing MasterDetailPage.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeterminacyTutorialPage : GalbeNor.Views.CustomViews.LoadingPage
    {
        public DeterminacyTutorialPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grandparent must be a MasterDetailPage, so this page has to sit one container deep,
        /// such as inside a NavigationPage; otherwise the cast throws.
        /// </summary>
        void MenuButton_Tapped(object sender, EventArgs e)
        {
            ((Xamarin.Forms.MasterDetailPage)Parent.Parent).IsPresented = true;
        }
    }
}
