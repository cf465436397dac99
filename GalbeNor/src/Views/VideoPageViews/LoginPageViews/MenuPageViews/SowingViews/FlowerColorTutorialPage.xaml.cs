/*
 * Page derived from LoadingPage; its constructor only builds the XAML-declared layout.
 */
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class FlowerColorTutorialPage : LoadingPage
    {
        public FlowerColorTutorialPage()
        {
            // Controls from the XAML exist only after this call returns.
            InitializeComponent();
        }
    }
}
