/*
 * Page code-behind, derived from LoadingPage, whose constructor builds the controls declared in
 * its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews
{
    public partial class LoginPage : LoadingPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
