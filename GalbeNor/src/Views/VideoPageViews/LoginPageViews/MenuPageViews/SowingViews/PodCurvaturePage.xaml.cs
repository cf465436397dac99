/*
 * Page deriving from LoadingPage, with its controls declared in the paired XAML.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PodCurvaturePage : LoadingPage
    {
        public PodCurvaturePage()
        {
            // Creates the XAML-declared controls; omitting this leaves them unbuilt.
            InitializeComponent();
        }
    }
}
