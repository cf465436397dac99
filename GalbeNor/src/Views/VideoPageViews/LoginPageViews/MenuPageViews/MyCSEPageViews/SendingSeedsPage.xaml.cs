/*
 * Code-behind for a page built on LoadingPage, with its layout defined in the paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class SendingSeedsPage : LoadingPage
    {
        public SendingSeedsPage()
        {
            // Builds the XAML-declared controls; fields named in the markup stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
