/*
 * A page built on LoadingPage whose compiled XAML markup supplies all its content.
 */
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedExchangePage : CustomViews.LoadingPage
    {
        public SeedExchangePage()
        {
            // Builds the markup-defined elements, which stay null until this call.
            InitializeComponent();
        }
    }
}
