/*
 * Code-behind for a XAML page derived from LoadingPage; it only loads its markup.
 */
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class FirstLayoutChoosingPage : LoadingPage
    {
        public FirstLayoutChoosingPage()
        {
            InitializeComponent();
        }
    }
}
