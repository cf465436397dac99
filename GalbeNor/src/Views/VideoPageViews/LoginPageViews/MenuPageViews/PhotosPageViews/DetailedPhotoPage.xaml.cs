/*
 * Code-behind for a LoadingPage subclass whose constructor only builds the layout declared in its
 * XAML.
 */
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.PhotosPageViews
{
    public partial class DetailedPhotoPage : LoadingPage
    {
        public DetailedPhotoPage()
        {
            // Loads the XAML markup; without this call the page shows none of its declared
            // content.
            InitializeComponent();
        }
    }
}
