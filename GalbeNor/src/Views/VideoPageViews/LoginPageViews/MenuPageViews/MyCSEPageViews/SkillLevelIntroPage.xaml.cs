/*
 * Code-behind for a XAML page built on LoadingPage, with its XAML compiled at build time.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkillLevelIntroPage : LoadingPage
    {
        public SkillLevelIntroPage()
        {
            // Builds the XAML-declared controls, and named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
