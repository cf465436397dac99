/*
 * Declares a page type, derived from a custom base page, whose content comes from its XAML markup.
 */
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews {
    public partial class CSESeedExchangePage : GalbeNor.Views.CustomViews.LoadingPage {
        
        public CSESeedExchangePage() {
            // Builds the controls declared in the companion XAML file; without this call the page
            // stays empty.
            this.InitializeComponent();
        }
    }
}
