using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Xamarin.Essentials;
using Prism.Services;
using Forms9Patch;
using Xamarin.Forms;
using GalbeNor.Views.CustomViews;
#if DEBUG
using static P42.Utils.Debug;
#endif


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SkillLevelBasicPage : LoadingPage
    {
        public SkillLevelBasicPage()
        {
            InitializeComponent();
        }
    }
}
