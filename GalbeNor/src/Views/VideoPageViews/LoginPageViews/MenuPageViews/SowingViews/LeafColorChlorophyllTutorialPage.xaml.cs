/*
 * Code-behind for a XAML-compiled page deriving from LoadingPage, with all content declared in its
 * markup.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeafColorChlorophyllTutorialPage : LoadingPage
    {
        #region constructos

        public LeafColorChlorophyllTutorialPage()
		{
            // Builds the view tree from the markup; named elements stay null until this runs.
            InitializeComponent();
		}

        #endregion
    }
}
