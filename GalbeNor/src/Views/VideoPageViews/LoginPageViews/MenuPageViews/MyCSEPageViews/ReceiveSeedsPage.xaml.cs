/*
 * Code-behind for a compiled XAML page derived from LoadingPage, whose constructor only builds the
 * markup-defined UI.
 */
using GalbeNor.Resources.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReceiveSeedsPage : Views.CustomViews.LoadingPage
    {
        public ReceiveSeedsPage()
        {
            // Creates the XAML-declared controls, so code touching them must run after this call.
            InitializeComponent ();
        }
    }
}
