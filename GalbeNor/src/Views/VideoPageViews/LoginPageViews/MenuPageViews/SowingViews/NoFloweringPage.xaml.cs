/*
 * Code-behind for a XAML page built on LoadingPage; its constructor only loads the page's compiled
 * XAML.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NoFloweringPage : LoadingPage {
		public NoFloweringPage ()
		{
			// Named XAML elements stay null until this call builds the view tree.
			InitializeComponent ();
		}
	}
}
