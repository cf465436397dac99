using GalbeNor.Helpers;
using GalbeNor.Interfaces;
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.SowingViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using GalbeNor.UI;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class MyPreferencesTraitsPage : CustomViews.LoadingPage
	{
		/// <summary>
		/// Code-behind only wires the view model; ranking, tutorial visibility and sending are
		/// driven entirely by bindings in the XAML.
		/// </summary>
		public MyPreferencesTraitsPage ()
		{
			InitializeComponent ();

            // Each page instance gets its own view model, so rankings are not shared between
            // visits.
            this.BindingContext = new MyPreferencesTraitsPageVM();
        }
	}
}
