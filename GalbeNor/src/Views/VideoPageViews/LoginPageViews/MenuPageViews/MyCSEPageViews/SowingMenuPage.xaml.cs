/*
 * Code-behind for a XAML-defined page built on LoadingPage, whose constructor only loads the
 * page's compiled markup.
 */
using System.CodeDom.Compiler;
using GalbeNor.Enumerations;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SowingMenuPage : LoadingPage
    {
        public SowingMenuPage()
        {
            // Creates the controls declared in the XAML; leaving this call out would leave the
            // page's content empty.
            InitializeComponent();
        }
    }
}
