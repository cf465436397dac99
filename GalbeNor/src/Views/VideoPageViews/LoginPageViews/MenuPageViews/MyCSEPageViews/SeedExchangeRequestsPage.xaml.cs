using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedExchangeRequestsPage : CustomViews.LoadingPage
    {
        public SeedExchangeRequestsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shown only when the page is the menu's first page (after the login), so the grandparent
        /// is the MasterDetailPage.
        /// </summary>
        void MenuButton_Tapped(System.Object sender, System.EventArgs e)
        {
            (((MasterDetailPage)Parent.Parent)).IsPresented = true;
        }
    }
}
