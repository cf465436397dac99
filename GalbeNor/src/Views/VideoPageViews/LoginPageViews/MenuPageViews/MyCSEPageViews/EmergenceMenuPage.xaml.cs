/*
 * Code-behind for a XAML page deriving from LoadingPage; its constructor only loads the XAML
 * layout.
 */
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class EmergenceMenuPage : LoadingPage
    {
        public EmergenceMenuPage()
        {
            InitializeComponent();
        }
    }
}
