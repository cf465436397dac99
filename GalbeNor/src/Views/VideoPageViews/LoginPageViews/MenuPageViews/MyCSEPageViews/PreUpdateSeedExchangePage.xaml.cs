/*
 * Code-behind for a LoadingPage subclass whose only logic builds the page's compiled XAML layout
 * when it is constructed.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using P42.Utils;
using GalbeNor.Resources.Translations;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreUpdateSeedExchangePage : LoadingPage
    {
		public PreUpdateSeedExchangePage()
		{
            // Builds the controls declared in the XAML, so it must run before any of them is
            // accessed.
            InitializeComponent();
        }
    }
}
