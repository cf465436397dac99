/*
 * Code-behind for a XAML page built on LoadingPage, with its markup compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation.Xaml;
using GalbeNor;
using GalbeNor.Views.CustomViews;
using GalbeNor.Resources.Translations;
using FFImageLoading.Transformations;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreNewRegistrationPage : LoadingPage
    {
        public PreNewRegistrationPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
