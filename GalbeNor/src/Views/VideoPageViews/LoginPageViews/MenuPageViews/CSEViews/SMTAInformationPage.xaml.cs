/*
 * Code-behind for a page built from compiled XAML, deriving from LoadingPage.
 */
using Xamarin.Forms.Xaml;

using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSEViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SMTAInformationPage : LoadingPage
    {
        public SMTAInformationPage()
        {
            // Builds the XAML-declared elements; without this call the page would have no content.
            InitializeComponent();
        }
    }
}
