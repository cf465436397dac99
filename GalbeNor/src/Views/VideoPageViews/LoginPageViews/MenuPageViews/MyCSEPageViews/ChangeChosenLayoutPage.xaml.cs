/*
 * Code-behind that builds a Xamarin.Forms page from its XAML markup, which the attribute has
 * compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeChosenLayoutPage
    {
        public ChangeChosenLayoutPage()
        {
            // Creates the controls declared in the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
