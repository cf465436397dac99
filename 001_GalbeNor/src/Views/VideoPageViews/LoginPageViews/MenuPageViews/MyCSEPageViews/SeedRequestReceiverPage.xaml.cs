using P42.Utils;

using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.Models;
using GalbeNor.Extensions;
using GalbeNor.Views.CustomViews;
using static GalbeNor.Services.ActiveDataService;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeedRequestReceiverPage : LoadingPage
    {
        public SeedRequestReceiverPage()
        {
            // Builds the layout from the markup file; named elements stay null until this call has
            // run.
            InitializeComponent();
        }
    }
}
