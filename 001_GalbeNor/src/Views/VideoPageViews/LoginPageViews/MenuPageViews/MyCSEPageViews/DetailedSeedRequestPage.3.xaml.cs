/*****************************************/
/*  NAMESPACES                           */
/*****************************************/
#region Namespaces
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Forms9Patch;


using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;

using GalbeNor.Resources.Translations;

using GalbeNor.ViewModels.VideoPageViewModels.LoginPageViewModels.MenuPageViewModels.MyCSEPageViewModels;

using GalbeNor.Views.CustomViews;
#endregion
/*****************************************/
namespace GalbeNor.Views.VideoPageViews.LoginPageViews.MenuPageViews.MyCSEPageViews
{
    public partial class DetailedSeedRequestPage : LoadingPage
    {
        /// <summary>
        /// Builds the row template for a list of bean ids. Each item is shown as a fixed bold
        /// caption followed by the item itself.
        /// </summary>
        private Xamarin.Forms.DataTemplate CreateBeanIdTemplate()
        {
            // The factory runs once per displayed item, so every row gets its own labels rather
            // than sharing instances.
            return new Xamarin.Forms.DataTemplate(() =>
            {
                // The caption is read from AppResources when the row is created, not bound, so it
                // is the same on every row.
                var titleLabel = new Xamarin.Forms.Label
                {
                    Text = AppResources.BEAN_ID,
                    TextColor = Xamarin.Forms.Color.Black,
                    FontAttributes = Xamarin.Forms.FontAttributes.Bold,
                    FontSize = 15,
                    HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center
                };

                var valueLabel = new Xamarin.Forms.Label
                {
                    TextColor = Xamarin.Forms.Color.Black,
                    FontSize = 14,
                    HorizontalTextAlignment = Xamarin.Forms.TextAlignment.Center,
                    HorizontalOptions = Xamarin.Forms.LayoutOptions.Start,
                    VerticalOptions = Xamarin.Forms.LayoutOptions.Center
                };
                // The "." path binds to the whole item, so the item itself is shown as the label
                // text.
                valueLabel.SetBinding(Xamarin.Forms.Label.TextProperty, ".");
                Xamarin.Forms.Grid.SetColumn(valueLabel, 1);

                var rowLayout = new Xamarin.Forms.StackLayout
                {
                    Orientation = Xamarin.Forms.StackOrientation.Horizontal
                };
                rowLayout.Children.Add(titleLabel);
                rowLayout.Children.Add(valueLabel);

                var outerLayout = new Xamarin.Forms.StackLayout
                {
                    Orientation = Xamarin.Forms.StackOrientation.Horizontal
                };
                outerLayout.Children.Add(rowLayout);

                return outerLayout;
            });
        }
    }
}
