/*
 * Page whose layout comes from its paired XAML, compiled ahead of time, and which derives from
 * LoadingPage.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HarvestPage : LoadingPage
    {
        public HarvestPage()
        {
            // Builds the XAML-declared controls, so it must run before any of them are used.
            InitializeComponent();
        }
    }
}
