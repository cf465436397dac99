/*
 * Code-behind for a XAML page derived from LoadingPage; it only builds its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailedSenderPage : CustomViews.LoadingPage
    {
        public DetailedSenderPage()
        {
            // Creates the elements declared in the paired XAML; named controls stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
