/*
 * Code-behind for a page whose XAML is compiled at build time; its constructor only builds that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UseBeansMenuPage
    {
        public UseBeansMenuPage()
        {
            // Creates the controls declared in the XAML; skipping this call leaves the page empty.
            InitializeComponent();
        }
    }
}
