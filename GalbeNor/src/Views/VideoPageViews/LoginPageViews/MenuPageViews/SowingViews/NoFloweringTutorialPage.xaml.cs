/*
 * Code-behind for a LoadingPage subclass whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoFloweringTutorialPage : LoadingPage
	{
        public NoFloweringTutorialPage()
		{
			// Builds the page's XAML content; fields for named elements stay null until this call.
			InitializeComponent();
		}
	}
}
