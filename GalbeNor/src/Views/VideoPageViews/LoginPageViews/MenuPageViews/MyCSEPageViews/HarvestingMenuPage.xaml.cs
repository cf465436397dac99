/*
 * Code-behind for a XAML page derived from LoadingPage; it only builds its build-time-compiled
 * layout and adds no behavior.
 */
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HarvestingMenuPage : LoadingPage
    {
        public HarvestingMenuPage()
        {
            // Creates the elements declared in the page's XAML, so none of them exist before this
            // call.
            InitializeComponent();
        }
    }
}
