/*
 * Tutorial page derived from LoadingPage whose constructor only builds the controls declared in
 * its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.CustomControls;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class StemDiameterTutorialPage : GalbeNor.Views.CustomViews.LoadingPage
    {
        public StemDiameterTutorialPage()
        {
            // This must run before any XAML-named element is touched, since those fields stay null
            // until it runs.
            InitializeComponent();
        }
    }
}
