/*
 * Code-behind for a LoadingPage subclass whose constructor only builds its XAML-defined layout.
 */
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class SeedMassPage : LoadingPage
    {
        public SeedMassPage()
        {
            InitializeComponent();
        }
    }
}
