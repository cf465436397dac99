/*
 * Page whose constructor only loads its XAML-defined layout; the page extends LoadingPage.
 */
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PodColorFreshPage : LoadingPage
    {
        public PodColorFreshPage()
        {
            InitializeComponent();
        }
    }
}
