/*
 * Code-behind for a compiled XAML page based on LoadingPage; it adds nothing beyond loading its
 * markup.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SeedCoatPatternPage : LoadingPage
	{
		public SeedCoatPatternPage()
		{
			// Builds the controls declared in the XAML.
			InitializeComponent();
		}
	}
}
