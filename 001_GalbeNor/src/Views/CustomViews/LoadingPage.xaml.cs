using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
            // Runs before any subclass constructor body, so this base layout loads first.
            InitializeComponent();
        }
    }
}
