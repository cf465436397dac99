/*
 * Code-behind for a page whose layout lives in compiled XAML, adding nothing to what LoadingPage
 * provides.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlantHealthPage : LoadingPage
    {
        public PlantHealthPage()
        {
            // Builds the XAML-declared controls, which must exist before any named element is
            // used.
            InitializeComponent();            
        }
    }
}
