/*
 * Code-behind for a XAML-compiled page deriving from LoadingPage, with no logic beyond loading its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmergenceDatePage : LoadingPage
    {
        public EmergenceDatePage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
