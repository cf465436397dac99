/*
 * Xamarin.Forms page derived from LoadingPage whose only behaviour is loading its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    public partial class PlantDeathPage : LoadingPage
    {
        public PlantDeathPage()
        {
            // Creates the XAML-declared controls; they are null until this runs.
            InitializeComponent();
        }
    }
}
