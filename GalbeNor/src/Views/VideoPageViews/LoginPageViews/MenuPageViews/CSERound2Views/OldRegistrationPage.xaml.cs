/*
 * A page built on LoadingPage whose constructor just loads the layout declared in its XAML markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    public partial class OldRegistrationPage : LoadingPage
    {
        public OldRegistrationPage()
        {
            InitializeComponent();
        }
    }
}
