using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterForExperimentPage : LoadingPage
    {
    }
}
