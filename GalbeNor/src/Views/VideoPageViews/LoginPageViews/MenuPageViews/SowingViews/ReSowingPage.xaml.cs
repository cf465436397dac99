/*
 * Code-behind for a XAML page derived from LoadingPage; its constructor only loads the compiled
 * markup.
 */
using GalbeNor.Views.CustomViews;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReSowingPage : LoadingPage
    {
        public ReSowingPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
