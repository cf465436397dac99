using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;
using GalbeNor.Model.Models;
using GalbeNor.Model.Models.CSERound2Models;
using Essential;
using P42.Utils;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPage : LoadingPage
    {
        public RegistrationPage()
        {
            // The named AbsoluteLayout field "root" stays null until this call loads the compiled
            // XAML, so touch it only afterwards.
            InitializeComponent();
        }
    }
}
