/*
 * Code-behind for a page defined in XAML, derived from LoadingPage, whose constructor only builds
 * the markup.
 */
using Prism.Navigation.Xaml;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    using Views.CustomViews;
    using CustomControls;
    using Resources.Translations;
    using FFImageLoading.Transformations;
    using Octane.Xamarin.Forms.VideoPlayer;
    using Forms9Patch;
    using FFImageLoading.Work;

    public partial class PreSeedExchangePage : LoadingPage
	{
		public PreSeedExchangePage ()
		{
			// Builds the page from its XAML markup and assigns named elements, so any code using
			// those elements must come after this call.
			InitializeComponent();
	   }
	}
}
