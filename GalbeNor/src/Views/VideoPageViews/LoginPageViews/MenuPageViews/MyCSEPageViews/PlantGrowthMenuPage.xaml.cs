/*
 * Partial page class whose constructor only loads its XAML-declared layout.
 */
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class PlantGrowthMenuPage
    {
        public PlantGrowthMenuPage()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
