/*
 * Code-behind for a XAML page deriving from LoadingPage; it adds no logic beyond building its
 * markup.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkillLevelChoosePage : LoadingPage
    {
        public SkillLevelChoosePage()
        {
            // Builds the controls declared in this page's XAML, which the XamlCompilation
            // attribute compiles at build time.
            InitializeComponent();
        }
    }
}
