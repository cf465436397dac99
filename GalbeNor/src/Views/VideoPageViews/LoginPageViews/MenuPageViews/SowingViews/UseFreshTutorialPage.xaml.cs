/*
 * Code-behind for a XAML page that derives from LoadingPage and, in the code shown, only loads its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UseFreshTutorialPage : CustomViews.LoadingPage
    {
        #region -------------- constructors --------------

        public UseFreshTutorialPage()
        {
            // Builds the elements declared in the XAML; code that uses named elements must run
            // after this call.
            InitializeComponent();
        }

        #endregion
    }
}
