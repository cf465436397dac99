using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Xamarin.Essentials;
using Prism.Services;
using Xamarin.Forms;
using GalbeNor.Views.CustomViews;
#if DEBUG
using static P42.Utils.Debug;
#endif


namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PracticeAgendaPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CourseSchedulePage : LoadingPage
    {
        public CourseSchedulePage()
        {
            InitializeComponent();
        }
    }
}
