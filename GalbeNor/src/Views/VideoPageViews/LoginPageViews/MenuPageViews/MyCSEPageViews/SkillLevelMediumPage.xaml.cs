/*
 * A page derived from LoadingPage whose layout comes from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkillLevelMediumPage : Views.CustomViews.LoadingPage
    {
        public SkillLevelMediumPage()
        {
            // Builds the XAML-defined controls; named elements are null before this call.
            InitializeComponent();
        }
    }
}
