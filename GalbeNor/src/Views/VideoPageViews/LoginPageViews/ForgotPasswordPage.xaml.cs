/*
 * Page code-behind that derives from the custom LoadingPage and only builds its XAML-declared
 * layout.
 */
using GalbeNor.Resources.Translations;
using Prism.Navigation;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews
{
    public partial class ForgotPasswordPage : CustomViews.LoadingPage
    {
        public ForgotPasswordPage()
        {
            // Creates the controls declared in XAML; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
