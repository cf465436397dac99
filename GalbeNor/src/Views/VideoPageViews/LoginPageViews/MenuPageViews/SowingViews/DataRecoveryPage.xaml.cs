/*
 * Code-behind for a XAML-compiled Xamarin.Forms page that adds no logic beyond building its
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataRecoveryPage : ContentPage
    {
        public DataRecoveryPage()
        {
            // Builds the XAML-declared elements; named controls stay null until this call runs.
            InitializeComponent();
        }
    }
}
