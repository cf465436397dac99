using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Navigation;

using Forms9Patch;

using P42.Utils;



using GalbeNor.Views.CustomViews;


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
