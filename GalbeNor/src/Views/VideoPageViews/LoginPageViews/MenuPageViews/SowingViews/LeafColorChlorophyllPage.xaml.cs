/*
 * Code-behind for a Xamarin.Forms page derived from LoadingPage that only loads its compiled XAML
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NativeMedia;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeafColorChlorophyllPage : LoadingPage
    {

        public LeafColorChlorophyllPage()
        {
            // Named XAML elements stay null until this call builds the markup tree.
            InitializeComponent();
        }

        

        
    }
}
