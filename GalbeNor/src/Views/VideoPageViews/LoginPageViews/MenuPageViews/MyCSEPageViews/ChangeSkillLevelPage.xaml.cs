/*
 * Page code-behind whose constructor only loads its compiled XAML layout; everything else comes
 * from LoadingPage.
 */
using Xamarin.Forms.Xaml;

using Prism.Navigation;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChangeSkillLevelPage : CustomViews.LoadingPage
	{
		public ChangeSkillLevelPage()
		{
			// The XAML-declared controls are not created until this call runs.
			InitializeComponent();
		}
	}
}
