/*
 * Code-behind for a page derived from LoadingPage whose XAML markup is compiled at build time.
 */
using P42.Utils;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedRequestReceiverPage : LoadingPage
    {
        public SeedRequestReceiverPage()
        {
            // Builds the controls declared in XAML; any constructor code that uses them must come
            // after this call.
            InitializeComponent();
        }
    }
}
