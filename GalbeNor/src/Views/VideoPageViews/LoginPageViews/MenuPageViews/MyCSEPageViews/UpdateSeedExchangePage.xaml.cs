/*
 * Code-behind for a compiled XAML page that takes its behaviour from LoadingPage and adds nothing
 * beyond loading its markup.
 */
using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GalbeNor.Resources.Translations.AppResources;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateSeedExchangePage : LoadingPage
    {
        #region CONSTRUCTOR

        public UpdateSeedExchangePage()
        {
            // Builds the controls declared in the page's XAML, so their fields are null until this
            // call.
            InitializeComponent();
        }
        #endregion
    }
}
