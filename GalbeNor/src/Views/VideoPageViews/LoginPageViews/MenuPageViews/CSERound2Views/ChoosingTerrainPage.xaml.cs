/*
 * Code-behind for a page built on LoadingPage; its only logic loads the XAML layout.
 */
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    public partial class ChoosingTerrainPage : LoadingPage
    {
        
        public ChoosingTerrainPage()
        { 
            // Creates the controls declared in the paired XAML; without this call that content
            // never exists.
            InitializeComponent();
        }
    }
}
