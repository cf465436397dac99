/*
 * A XAML-compiled page built on LoadingPage, whose content comes entirely from its markup.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CSEConditionsPage : LoadingPage
    {
        public CSEConditionsPage ()
        {
            // Builds the markup-declared controls, which are not set until this call runs.
            InitializeComponent ();
        }
    }
}
