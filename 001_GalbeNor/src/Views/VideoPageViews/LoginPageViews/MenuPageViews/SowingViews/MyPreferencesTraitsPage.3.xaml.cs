using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class MyPreferencesTraitsPage : LoadingPage
    {
    }
}
