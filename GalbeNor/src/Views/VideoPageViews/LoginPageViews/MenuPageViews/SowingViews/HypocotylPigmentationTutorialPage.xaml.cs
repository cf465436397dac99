/*
 * Code-behind for a LoadingPage subclass whose whole interface is declared in XAML.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
	public partial class HypocotylPigmentationTutorialPage : LoadingPage
	{
		public HypocotylPigmentationTutorialPage()
		{
			// Loads the paired XAML markup; named elements are null before this call.
			InitializeComponent();
		}
	}
}
