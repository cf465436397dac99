/*
 * Code-behind for a XAML page built on LoadingPage; its constructor only loads the XAML-defined
 * layout.
 */
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UseFreshPage : LoadingPage
	{
		public UseFreshPage()
		{
			// Creates the XAML elements, so code reaching named elements must run after this call.
			InitializeComponent();
		}
	}
}
