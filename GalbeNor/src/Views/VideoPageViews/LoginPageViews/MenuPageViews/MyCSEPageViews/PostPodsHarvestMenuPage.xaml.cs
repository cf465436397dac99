/*
 * Code-behind for a XAML page whose only logic is building its layout when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostPodsHarvestMenuPage : Views.CustomViews.LoadingPage
    {
        public PostPodsHarvestMenuPage()
        {
            // Builds the controls from the compiled XAML, so named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
