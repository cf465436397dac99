/*
 * Builds a master-detail page, a side menu plus a main content area, with its whole layout loaded
 * from compiled XAML.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : MasterDetailPage
    {
        public MenuPage()
        {
            InitializeComponent();
        }
    }
}
