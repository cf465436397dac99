/*
 * Code-behind for a compiled XAML page deriving from LoadingPage; its constructor only builds the
 * markup-defined UI.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendersPage : LoadingPage
    {
        public SendersPage()
        {
            // Builds the XAML-declared elements, so named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
