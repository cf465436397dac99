/*
 * Code-behind for a XAML page that adds nothing to its custom loading-page base class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UseSeedsTutorialPage : CustomViews.LoadingPage
    {
        public UseSeedsTutorialPage()
        {
            // Builds the controls from the compiled XAML; named XAML elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
