using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Navigation;

using Forms9Patch;

using P42.Utils;

using GalbeNor.Models.Auth;
using GalbeNor.Models.Content;

using GalbeNor.Services;

using GalbeNor.Views.CustomViews;

using GalbeNor.ViewModels.MenuPageViewModels.MyCSEViewModels;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedSeedRequestPage : LoadingPage
    {
        public DetailedSeedRequestPage()
        {
            // Builds the layout from the page's markup; the markup's named elements stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
