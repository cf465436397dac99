/*
 * Code-behind for a tutorial page whose menu button opens the flyout menu of the FlyoutPage
 * hosting it.
 */
using System;
using GalbeNor.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.SowingViews
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class PlantHealthTutorialPage : LoadingPage
  {
    public PlantHealthTutorialPage()
    {
      InitializeComponent();
    }

    void MenuButton_Tapped(object sender, EventArgs e)
    {
      // Expects the page two levels below a FlyoutPage; otherwise the cast yields null.
      var masterDetail = this.Parent.Parent as FlyoutPage;
      // Setting IsPresented true slides the flyout into view.
      masterDetail.IsPresented = true;
    }
  }
}
