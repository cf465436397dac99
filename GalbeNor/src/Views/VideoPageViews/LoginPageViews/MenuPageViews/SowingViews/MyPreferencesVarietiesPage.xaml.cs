/*
 * Code-behind for a XAML-compiled page derived from LoadingPage; its only logic builds the
 * XAML-defined interface when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml.Diagnostics;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyPreferencesVarietiesPage : LoadingPage
    {
        public MyPreferencesVarietiesPage()
        {
            // Builds the controls declared in the paired XAML, so named elements stay null until
            // this call returns.
            InitializeComponent();
        }
    }
}
