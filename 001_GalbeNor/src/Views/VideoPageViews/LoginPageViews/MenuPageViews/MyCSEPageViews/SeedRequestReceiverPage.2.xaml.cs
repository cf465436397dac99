using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedRequestReceiverPage : GalbeNor.Views.CustomViews.LoadingPage
    {
    }
}
