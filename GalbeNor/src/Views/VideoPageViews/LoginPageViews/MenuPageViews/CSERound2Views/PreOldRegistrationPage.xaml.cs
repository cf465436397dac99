/*
 * Code-behind for a LoadingPage subclass whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalbeNor.CustomControls;
using GalbeNor.Views.CustomViews;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.CSERound2Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOldRegistrationPage : LoadingPage
    {
        public PreOldRegistrationPage()
        {
            // Builds the XAML-defined elements; named fields stay null until this runs.
            InitializeComponent();
        }
    }
}
