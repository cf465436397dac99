/*
 * Code-behind for a XAML page derived from LoadingPage; its constructor just builds the page from
 * markup.
 */
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class AcceptedSeedRequestsPage : LoadingPage
    {
        public AcceptedSeedRequestsPage()
        {
            // Generated from the matching XAML file; named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
