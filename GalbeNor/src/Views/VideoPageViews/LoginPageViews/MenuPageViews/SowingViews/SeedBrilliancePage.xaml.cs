/*
 * Declares a XAML-backed page that inherits from LoadingPage and adds no code beyond loading its
 * markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{ 
    public partial class SeedBrilliancePage : LoadingPage
    {
        public SeedBrilliancePage()
        {
            InitializeComponent();
        }
    }
}
