/*
 * Code-behind for a page derived from LoadingPage, whose constructor only builds its XAML-compiled
 * layout.
 */
#pragma warning disable CS0108

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TwoPlotsPerVarietyPage : Views.CustomViews.LoadingPage
    {
        public TwoPlotsPerVarietyPage()
        {
            // Builds the elements declared in the page's XAML, so they exist once construction
            // returns.
            InitializeComponent();
        }
    }
}
