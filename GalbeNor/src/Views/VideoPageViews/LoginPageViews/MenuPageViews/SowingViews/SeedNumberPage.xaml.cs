/*
 * Code-behind for a sowing page, derived from LoadingPage, that builds its XAML-defined layout on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Resources.Translations;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class SeedNumberPage : LoadingPage
    {

        public SeedNumberPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
